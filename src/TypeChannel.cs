public enum TypeChannel
{
	/// <summary>
	/// Type360 is 0 and therefore the default channel value.
	/// </summary>
	Type360, // 360渠道
	Type4399, // 4399渠道
}	
