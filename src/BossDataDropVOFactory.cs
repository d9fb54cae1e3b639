/// <summary>
/// Subclasses DefaultDataSerializableFactory for BossDataDropVO and adds no members of its own.
/// </summary>
public class BossDataDropVOFactory : DefaultDataSerializableFactory<BossDataDropVO>
{
}
