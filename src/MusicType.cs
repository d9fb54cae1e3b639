/// <summary>
/// Lists twelve music types, numbered zero through eleven by default.
/// </summary>
public enum MusicType
{
  StartGame,
  ScrollLeft,
  ScrollRight,
  ScrollUp,
  ScrollDown,
  Hurt,
  GiftBag,
  Resurrect,
  Die,
  Upgrade,
  UpgradeMax,
  EnterRainbow,
}
