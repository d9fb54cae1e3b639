/// <summary>
/// Enum with fixed, gapped values from 36 to 57; default value 0 matches no member.
/// </summary>
public enum PlebDataPickupType
{
	积分 = 36,
	金币 = 39,
	钻石 = 40,
	碎片 = 44,
	卡片 = 52,
	宝箱 = 53,
	抽奖券 = 57
}
