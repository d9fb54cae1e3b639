/// <summary>
/// 滑动方向
/// </summary>
public enum SwipeDir
{
    /// <summary>
    /// Up is 0; None is fixed at 5 to follow Middle at 4.
    /// </summary>
    Up,     // 上升
    Down,   // 下降
    Left,   // 向左
    Right,  // 向右
    Middle, // 向中
    None = 5,
}
