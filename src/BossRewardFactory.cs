/// <summary>
/// Subclasses DefaultDataSerializableFactory for BossRewardData and adds no members of its own.
/// </summary>
public class BossRewardFactory : DefaultDataSerializableFactory<BossRewardData>
{
}
