/// <summary>
/// 障碍组到物体生成类型
/// </summary>
public enum SpawnGroupShowType
{
    /// <summary>
    /// Appearing together is 0, the default.
    /// </summary>
    同时出现,
    顺序出现,
}
