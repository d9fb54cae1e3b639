/// <summary>
/// Lists two reward kinds: Coin is zero and Score is one.
/// </summary>
public enum RewardType
{
  Coin,
  Score,
}
