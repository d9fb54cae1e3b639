/// <summary>
/// 角色在游戏中的复活方式
/// </summary>
public enum ResurrectionType
{
    /// <summary>
    /// Revival in place is 0, the default.
    /// </summary>
    原地复活,
    自定义点复活,
}
