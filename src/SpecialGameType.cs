/// <summary>
/// 特殊游戏类型，砍西瓜，愤怒的小鸟.
/// </summary>
public enum SpecialGameType
{
    /// <summary>
    /// Starts at 1, so 0 means no special game.
    /// </summary>
    CUT_MELON = 1,
}
