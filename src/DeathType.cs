/// <summary>
/// 角色死亡方式
/// </summary>
public enum DeathType
{
    /// <summary>
    /// The land death is value 0 and is what an unset field reports.
    /// </summary>
    普通陆地死亡,
    掉落死亡,
}
