/// <summary>
/// 时空之门的出口类型
/// </summary>
public enum TimeTravelExitType
{
    /// <summary>
    /// The default exit is 0.
    /// </summary>
    默认,
    进出口相连,
    出口在道路尽头,
}
