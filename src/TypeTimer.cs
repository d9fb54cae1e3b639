/// <summary>
/// 时间显示类型
/// Hours_Minuts_Seconds：显示 时：分：秒 格式
/// Minuts_Seconds：显示 分：秒 格式
/// Seconds：显示 秒 格式
/// </summary>
public enum TypeTimer
{
    /// <summary>
    /// The first member, 0, is the default format.
    /// </summary>
    Hours_Minuts_Seconds,
    Minuts_Seconds,
    Seconds
}
