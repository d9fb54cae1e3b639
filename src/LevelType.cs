/// <summary>
/// 关卡内的目标类型
/// </summary>
public enum LevelType
{
    /// <summary>
    /// Numbering starts at 1, so 0 is no valid goal; later members count up from here, making
    /// TurnBased 19.
    /// </summary>
    GetPickup = 1,      // 获得道具
    GetObstacle,        // 经过障碍物
    GetProp,            // 获得物品
    RunDistance,        // 跑动指定的距离
    RunTime,            // 跑动指定的时间
    KillBoss,           // 杀死Boss
    CatchNPC,           // 和NPC相遇
    CatchRide,          // 和Ride相遇
    BuffPropMatch,      // 收集相同的道具
    BossWar,            // BOSS大战

    /// <summary>
    /// These members continue the implicit count, so inserting a member above shifts every value
    /// below it.
    /// </summary>
    GetCoins,
    GetScores,
    Enemy,  // 击杀怪物
    Fish,

    Boss,       // Boss关
    BossReapet, // Boss重复关卡
    RunAfter,   // 跑在某人后面
    Run,        // 原始关卡

    TurnBased,  // 回合制关
}
