/// <summary>
/// 震动模式
/// </summary>
public enum SmoothShakeDirect
{
    /// <summary>
    /// 向中
    /// </summary>
    Center,
    /// <summary>
    /// 向左
    /// </summary>
    Left,
    /// <summary>
    /// 向右
    /// </summary>
    Right,
    /// <summary>
    /// 向上
    /// </summary>
    Up,
    /// <summary>
    /// 向下
    /// </summary>
    Down,
    /// <summary>
    /// 向前
    /// </summary>
    Front,
    /// <summary>
    /// 向后
    /// </summary>
    Back,
}
