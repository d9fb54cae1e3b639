/// <summary>
/// 道路编号类型
///
/// 怪物，障碍物，收集物出生的生成类型
/// </summary>
public enum TypeTurn
{
    /// <summary>
    /// No and Auto take 0 and 1, so Left, Middle and Right are 2, 3 and 4, not the -1, 0 and 1
    /// shown beside them.
    /// </summary>
    No,   // 无
    Auto,
    Left, // -1
    Middle, // 0
    Right,  // 1
}
