/// <summary>
/// Lists six random mission kinds, with None as the zero default value.
/// </summary>
public enum RandomMissionType
{
  None,
  Xiaobai,
  TresureBox,
  CoinBag,
  PropItem,
  PlayerRank,
}
