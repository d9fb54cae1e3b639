/// <summary>
/// 主城广告
/// </summary>
public enum IosThirdADType {
    /// <summary>
    /// Placement codes run from 0 through 7 with no gaps.
    /// </summary>
    home键= 0,
    主界面 = 1,
    暂停界面 = 2,
    死亡复活界面 = 3,
    机甲界面 = 4,
    宠物界面 = 5,
    结算界面 = 6,
    选人界面 = 7,
}

/// <summary>
/// 游戏内广告
/// </summary>
public enum IosVideoType {
    none = 0,
    /// <summary>
    /// Video placements count down from -1 to -12.
    /// </summary>
    视频礼包 = -1,
    选人界面 = -2,
    钻石金币不足界面 = -3,
    商店界面 = -4,
    复活界面 = -5,
    宠物界面 = -6,
    备战界面 = -7,
    机甲技能界面 = -8,
    小爱视频礼包界面=-9,
    死亡复活试用=-10,
    小电视视频礼包 =-11,
    机甲界面试用=-12,
}
