/// <summary>
/// Subclasses DefaultDataSerializableFactory for BossAttackRandomData and adds no members of its
/// own.
/// </summary>
public class BossAttackRandomFactory : DefaultDataSerializableFactory<BossAttackRandomData>
{
}
