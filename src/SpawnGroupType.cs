/// <summary>
/// 障碍物组的生成类型
/// </summary>
public enum SpawnGroupType
{
    /// <summary>
    /// Curve is 0, the default group type.
    /// </summary>
    曲线,
    手动,
}
