/// <summary>
/// Item ids named in code. Spellings used for the same item share one value: COIN, Coin and GOLD
/// (the coin label shows GOLD, coin prices charge Coin); DIAMOND, Diamond and Money (diamond prices
/// charge Money); ENERGY and Physical_Point (the map shows ENERGY against the stamina limit,
/// PhysicalSystem keeps Physical_Point; 240 is the id bought for stamina). Gold 20 and diamond 21
/// follow the prices in OpenEggConfig ("20_2000,21_10"). Invalid is below every item.
/// </summary>
public enum ItemID
{
	Invalid = 0,

	GOLD = 20,
	COIN = GOLD,
	Coin = GOLD,

	DIAMOND = 21,
	Diamond = DIAMOND,
	Money = DIAMOND,

	VipId = 803,
	LEVEL_OPEN = 23,

	Physical_Point = 240,
	ENERGY = Physical_Point,
}
