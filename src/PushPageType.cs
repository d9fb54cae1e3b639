/// <summary>
/// Lists two push page kinds: Normal is zero and Resurrect is one.
/// </summary>
public enum PushPageType
{
  Normal,
  Resurrect,
}
