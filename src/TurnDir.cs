public enum TurnDir
{
    /// <summary>
    /// None is 0, so a default value reads as the error case.
    /// </summary>
    None, // 无(错误)
    Left,   // 向左
    Right,   // 向右
}
