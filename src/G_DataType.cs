using UnityEngine;

// 游戏数据类型，根据枚举类型排列
public enum G_DataType
{
	#region 常量类数据

	/// <summary>
	/// Each number is a slot in GameDataManager's array, so inserting or reordering entries moves
	/// stored data to other slots.
	/// </summary>
	Main_Start,
	Game_Area,						// 游戏区域id

	#endregion

	#region 一般全局动态数据

	/// <summary>
	/// ResetInGame clears the values numbered from here up to, but not including, Var_End (100).
	/// Var_Start is also a stored value, and raising it lifts Start to match.
	/// </summary>
	Var_Start = 30,

	Game_Status,					// 游戏状态

	Score_Level,					// 本关的分数 - 也有计算出星的功能

	Score_Game,						// 总的射击分数 - 根据此分数计算射击总星级
	Score_Highest,					// 设置历史最高射击分数

	Rider_ID,						// 当前坐骑ID
	Pet_ID,							// 当前宠物ID
	Role_Id,						// 当前小人Id
	Snow_Board_Index,				//当前雪撬ID  0-2
	Weapon_Id,						// 当前武器Id
	Activity_ID,			        // 当前活动状态
	GAME_CHANNEL,					// 当前玩法

	Consume_Item_Id,				// 玩家对此道具进行消费

	Cur_Role_Row,					// 当前页面的角色行
	Cur_Role_Column,				// 当前页面的角色列
	Cur_Role_Level,					// 当前页面的角色等级
	Cur_Role_Bomb,					// 当前角色的爆炸距离
	Cur_Role_Precision,				// 当前角色的炸井精度
	Cur_Role_Max_Level,				// 角色的激活和最大等级
	Cur_Role_Gem,					// 鉴定石
	Reincarnate_Time,				// 转世次数

	Pet_Row,						// 当前宠物的行列
	Pet_Column,						// 当前宠物的行列
	Pet_Max_Level,					// 可解锁的最大等级
	Pet_Hole_Time,					// 当前宠物开洞次数
	Pet_Max_Hole,					// 宠物最大开洞次数

	Shield_Hole,					// 护罩的洞数量，最高为6
	Shield_DMG,						// 护罩吸收伤害的数值，最高为200个金块
	Shield_Max_Hole,				// 护罩可开的最大洞数
	Shield_Max_DMG,					// 护罩解锁的最大伤害

	Use_Bait,						// 当局游戏的诱饵使用状态
	Bait_Cost_Index,				// 0: negative, 1: positive

	Treasure_Gift_Resurrection,
	Treasure_Gift_Blood_Capacity,
	Treasure_Gift_Property_Double,
	Treasure_Gift_Gold_Buff,
	Treasure_Gift_Level_Gold_Double,
	Treasure_Gift_Level_Artifact_Appearance_Rate,
	Treasure_Gift_Level_Precision_Promotion,
	Treasure_Gift_Life_Rope_Length,
	Treasure_Gift_Level_Bomb_Distance,
	Treasure_Gift_Bullet_Size_Range,
	Treasure_Gift_Battle_Method,
	Treasure_Gift_Decoy_Append,
	Treasure_Gift_Live_Time,
	Treasure_Gift_Protective,

	Treasure_Gift_Other,

	Equipment_LuckyStar,			// 幸运星装备
	Equipment_Charm,				// 魔力饰品

	Game_Level,						// 当局关卡Id
	Game_Level_Row,					// 当局关卡列 - 6
	Game_Level_Column,				// 当局关卡行 - 8

	Game_Result,					// 当局游戏结果
	Game_Time_Remain,				// 游戏在当局的剩余时间
	Game_Time,						// 游戏已进行时间

	User_Guide_Shop,				// 玩家需要到神秘商店进行购物 guide的状态
	User_Guide_LevelUp,				// 玩家需要进行角色等级提升的指引

	Task_Region_Id,					// 当前region Id，注意在调试时把Id配置成非0的值
	Task_Id,						// 当前任务Id
	Task_Progress,					// 当前任务的进行情况

	Score_Collection_Intergral,		// 金块积分

	IsAutoShoot,					// 是否自动发射鱼钩

	Kill_NPC,						// 击杀的NPC数

	Coin_Collection,				// 金币收集

	Health,

	Start,

	/// <summary>
	/// Holds CurrentGaming: 1 while a game runs, 0 otherwise.
	/// </summary>
	Count,

	// 一般和集合相关的类型有额外的Var_n 类型来表示集合内的一项数据
	Var_End = 100,

	Last_Consume_Prop = 102,		// 最后消费掉的道具Id (101 is Role)

	// 有于IAP商店，部分道具在其地址时有表现。在此进行地址缓存

	Treasure_Real_Chest,			// 真实宝箱的地址

	#endregion

	#region 特殊全局动态数据

	/// <summary>
	/// The shop entries count on from Shop_Var_Idex, past Last_Consume_Prop and Treasure_Real_Chest.
	/// </summary>
	Shop_Var_Idex = 110,

	// 道具商店的数据配置 - 先进行一次Index的转化，再读取对应的数据

	Shop_Item_Id,

	Shop_Item_Name,

	Shop_Item_Price,

	Shop_Item_Icon,

	Shop_Currenmcy_Type,	// 0 : normal, 1: golden, 2: Captialism

	Shop_Item_Newed,

	/// <summary>
	/// The slots up to Shop_Item_Newed (116) are taken by the entries above, so these count on from there.
	/// </summary>
	ModelLevel = Shop_Item_Newed + 1,	// 关卡模式当前关卡Id
	CurrentModelLvStar,				// 关卡模式本关星数
	BackPack,						// 当前背包: itemId + 1 - 500, 0 for none

	/// <summary>
	/// StoryItem reads slot 101 as the current role's item id, so Role is 101, a slot of its own.
	/// </summary>
	Role = 101,						// 当前角色Id

	#endregion
 


	/// <summary>
	/// Storage is sized from this value. Slots 0 to 150 exist, and any higher type throws when used
	/// through GameDataManager.
	/// </summary>
	Shop_Remain_Cycle = 150,  // 商城剩余可购买次数

	SHOW_ALL_FEET = 200,		// 战斗演示脚印
	BATTLE_PET = 210,		// 战斗宠物
	INIT_GAME_DATA = 220,		// 游戏支持时初始化数据
	HUANG_JINSHOU = 330,
	HUANG_XISHOU = 340,
	HUANG_JISHOU = 360,
	XUANXUAN_JINSHOU = 370,
	XUANXUAN_XISHOU = 380,
	XUANXUAN_JISHOU = 400,
	DAMA_XISHOU = 410,
	DAMA_ZHONGGUANG = 430,
	LOOT_COLLECTION = 440, //收藏功能
	LOOT_TO_RENMINBI = 450, //人民币货币
	SCORE_FACTORY_COIN = 460,
	SCORE_PERVAILPROP_GUN = 470,
	START_GAME_LOAD_WEAPON = 480,
	NEW_PLAYER_PET = 490,
	SHOP_SHOW_TYPE = 500,
	SHOP_HUANGJIN = 520,
	ROBOT_ASSIST_SCORE = 530,
	ROBOT_ASSIST_STATE = 550,
	INGAME_EQUIP_PROP = 560,
	INGAME_PROP_PROP_1 = 570,
	INGAME_PROP_PROP_2 = 580,
	INGAME_PROP_PROP_3 = 590,
	INGAME_PROP_PROP_4 = 600,
}
