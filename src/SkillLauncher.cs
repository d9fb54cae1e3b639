/// <summary>
/// 技能发起者
/// </summary>
public enum SkillLauncher
{
    /// <summary>
    /// 特殊地图中的技能
    /// </summary>
    NONE,
    /// <summary>
    /// 玩家主角使用的技能
    /// </summary>
    PLAYER,
    /// <summary>
    /// 小精灵使用的技能
    /// </summary>
    PET,
    /// <summary>
    /// NPC使用的技能
    /// </summary>
    NPC,
    /// <summary>
    /// Value 4, after the implicit run starting at NONE 0.
    /// </summary>
    Driver, // 坐骑
}
