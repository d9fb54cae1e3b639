/// <summary>
/// Enum with two members that have no explicit values, so they take 0 and 1 in declaration order.
/// </summary>
public enum BossDataDropItemObsType
{
	障碍物,
	收集物
}
