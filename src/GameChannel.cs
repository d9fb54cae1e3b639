/// <summary>
/// Distribution channel, kept in G_DataType.GAME_CHANNEL as an int. 0 (never set) is no channel.
/// </summary>
public enum GameChannel
{
	MMPay = 1,
	WINDOWS,
	BridatecTW,
	Xiaomi,
	UC,
}
