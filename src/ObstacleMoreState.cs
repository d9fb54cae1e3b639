/// <summary>
/// Enum with two members numbered 0 and 1; the default is the first.
/// </summary>
public enum ObstacleMoreState
{
	初始化,
	激活
}
