using UnityEngine;

/// <summary>
/// 进入关卡返回值
/// </summary>
[System.Serializable]
public enum EnterGameResult
{
    Success=0,//成功
    Last_Level_Not_Complete=1,//上一个关卡未完成
    Lock_Physical=2,//体力不足7
    Lock_Star=3 //没有一颗星

}
/// <summary>
/// 关卡难度
/// </summary>
[System.Serializable]
public enum ModeDegree
{
    Easy=0,
    Normal=1,
    Hard=2
}

/// <summary>
/// 计分类型  当前解锁一次性
/// </summary>
[System.Serializable]
public enum UIModeType
{
    NormalShow=1,
    TimeAdd=2,
    TimeLimit=3
}
/// <summary>
/// 类型关卡  收集类,距离类
/// </summary>
public enum LevelType
{
    GetPickup = 1,
    GetObstacle = 2,
    GetProp = 3,
    RunDistance = 4,
    RunTime = 5,
    KillBoss = 6,
    CatchNPC = 7,
    CatchRide = 8,
    KillEnemy = 9
}

public enum UIBossActionType
{
    outEye = 1,
    stayIn = 2,
    move = 3,
    destroy = 4
}

/// <summary>
/// Screen where a push offer is shown. 5 is not used.
/// </summary>
public enum PushPagePos
{
	选人界面 = 1,
	炮台界面 = 2,
	装备界面 = 3,
	选关界面 = 4,
	推送X奥特曼界面 = 6,
	游戏主界面 = 7,
	关卡开始界面 = 8,
	过关结算界面 = 9,
	死亡复活界面 = 10,
	关卡结束回到选人 = 11,
    多人PK活动选择界面=12
}

/// <summary>
/// Values from 101 upward go to separate pages, not to item purchase or upgrade actions.
/// </summary>
public enum PushType
{
	none = 0,
	//选人界面
	buyRole = 1,
	upgradeRole = 2,
	//装备界面
	buyEquipment = 3,
	upgradeEquipment = 4,
	//炮台界面
	upgradeWeapon = 5,
	//宠物界面
	buyPet = 6,
	upgradePet = 7,
	//难度界面
	levelDgeree = 101,
	//VIP界面
	vipUpgrade = 102,
	//属性界面
	roleProperty = 201,
	//武器升级
	buyRoleWeapon = 8,
	upgradeRoleWeapon = 9,
}

public enum PageType
{
	upgradeRole = 1,
	equip = 2,
	weapon = 3,
	daojuLibap = 4,
	vip = 5,
	atmfamily = 6,
	equipGif = 7, //角色装备展示
	page360 = 8, //360展示
	xAtm = 9, //x展示
	petGif = 10,//刺客背后宠物展示
    newPlayerGift =11,//新手礼包
    chestGiftPack=12,//开宝箱礼包
    超值礼包_2元礼包=13, //超值礼包_2元礼包
    福运礼包_10元礼包 =14 , //福运礼包_10元礼包

}
