/// <summary>
/// Subclasses DefaultDataSerializableFactory for BossData and adds no members of its own.
/// </summary>
public class BossDataFactory : DefaultDataSerializableFactory<BossData>
{
}
