using System;

/// <summary>
/// 关卡完成类型
/// </summary>
public enum levelTypeInUI {
    /// <summary>
    /// Numeric values are fixed and likely stored in level data, so appending is fine but
    /// renumbering breaks existing levels.
    /// </summary>
    GetPickup = 1, //获得某种道具X数量
    GetProp = 2, //获得某种功能道具X数量
    GetObstacle = 3, //撞到障碍物X次
    RunDistance = 4, //跑动距离X米
    RunTime = 5, //存活时间X分钟
    KillBoss = 6, //击破BossX次
    CatchNPC = 7, //抓总NpcX次
    CatchRide = 8, //搭乘道具X次
    BuffPropMatch = 9, //获得火箭道具X秒组成技能牌
    BossWar = 10, //边疆战指定Boss 
    GetCoin = 11 //收集金币
}

/// <summary>
/// 上面枚举说明的数字等级
/// </summary>
public enum LevelCompleteType {
    /// <summary>
    /// Groups the goal kinds: the trailing numbers list which levelTypeInUI values count by
    /// distance or by time.
    /// </summary>
    Distance = 0, //距离 1,2,4,5,3
    Time = 1, //时间                 5
}

/// <summary>
/// 掉落类型
/// </summary>
public enum DropType {
    Coin = 0, //金币
    Prop = 1, //道具
    Diamond_Pay = 2, //钻石（付费来源砖石）
    PetGift = 3, //宠物随机礼物
}

/// <summary>
/// 绑矿状态
/// </summary>
public enum LevelStatue {
    /// <summary>
    /// Order defines the implicit values 0, 1, 2, so inserting a state shifts every later one.
    /// </summary>
    Close, //关闭
    Open, //打开
    Lock //锁住
}

/// <summary>
/// 奖励类型
/// </summary>
enum RewardType {
    None, //没有
    Weapon, //武器
    Normal, //像金币、道具、钻石、PetGift这样的掉落
}

/// <summary>
/// 选择关卡时任务卡牌的信息
/// </summary>
public class TaskCardsData {
    public int itemID;
    public int itemNumber;
}

/// <summary>
/// 选关界面背景音乐id列表
/// </summary>
public enum PlayMusicID {
    获得奖励 = 0,
    切换界面 = 1,
    按钮点击 = 2,
    返回按钮 = 3
}

/// <summary>
/// 在选关界面有按钮点击打印请求
/// </summary>
public enum ModelLevelButtonID {
    //本shell内部点击按钮
    选关界面无尽按钮 = 13,
    星级奖励按钮 = 14,
    选关界面十连抽按钮 = 15,
    关卡描述领取VIP按钮 = 17,
    关卡描述我要变强按钮 = 18,
    关卡结算领取VIP按钮 = 28,
    关卡结算升级按钮 = 29,
    关卡按钮 = 38,
    VIP卡牌 = 40,
    领取全部按钮 = 41
}

/// <summary>
/// 界面打开的页面
/// </summary>
public enum ModelLevelPageID {
    /// <summary>
    /// These numbers are page ids for the logger and must not overlap the button ids above.
    /// </summary>
    大地图 = 7,
    关卡描述界面 = 20,
    关卡结算界面 = 21,
    翻牌界面 = 22
}

/// <summary>
/// VIP特权
/// </summary>
[Serializable]
public struct Privilege {
    /// <summary>
    /// Fields are serialized by name, so renaming one drops its configured value.
    /// </summary>
    public int coinNumber; //翻倍的金币数量
    public int diamondNumber; //翻倍的钻石数量
    public int collectNumber; //增加奖励的收集品数量
    public int magnetNum; //奖励的磁铁数量
    public int shildNum; //奖励的护盾数量
    public int doubleCoinNum; //奖励的双倍金币数量
}
