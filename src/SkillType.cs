/// <summary>
/// 技能类型
/// </summary>
public enum SkillType
{
    /// <summary>
    /// 无技能
    /// </summary>
    NONE,
    /// <summary>
    /// 巨人
    /// </summary>
    GrowUp,
    /// <summary>
    /// 磁铁
    /// </summary>
    MAGNET,
    /// <summary>
    /// 速度增加
    /// </summary>
    SPEEDUP,
    /// <summary>
    /// 召唤宠物
    /// </summary>
    FLY_BY_PET,
    /// <summary>
    /// 清除障碍
    /// </summary>
    CLEANOBSTACLE,
    /// <summary>
    /// 护盾
    /// </summary>
    SHIELD,
    /// <summary>
    /// 障碍物变金币
    /// </summary>
    OBSTACLE_TO_GOLD,
    /// <summary>
    /// 通过道具触发技能
    /// </summary>
    FLY_BY_ITEM,
    /// <summary>
    /// 坐上座驾
    /// </summary>
    RIDE_DRIVER,
    /// <summary>
    /// 坐上老虎
    /// </summary>
    RIDE_TIGER,
    /// <summary>
    /// 播放音乐
    /// </summary>
    ChangeMusic,
    /// <summary>
    /// 雪花球
    /// </summary>
    SnowBall,
    /// <summary>
    /// 随机音乐关卡
    /// </summary>
    SkillMusic,
    /// <summary>
    /// 免疫倒地状态
    /// </summary>
    DoubleCoin,
    
    /// <summary>
    /// 游轮吞噬技能
    /// </summary>
    ShipEat = 16,
    /// <summary>
    /// 游轮发射炮弹
    /// </summary>
    ShipFire = 17,
}
