/// <summary>
/// Subclasses DefaultDataSerializableFactory for BossDataDropItemVO and adds no members of its own.
/// </summary>
public class BossDataDropItemVOFactory : DefaultDataSerializableFactory<BossDataDropItemVO>
{
}
