public enum Position
{
    /// <summary>
    /// Middle is 0, unlike TrackType where Left is -1.
    /// </summary>
    Middle, // 中
    Left,   // 左
    Right,   // 右
}
