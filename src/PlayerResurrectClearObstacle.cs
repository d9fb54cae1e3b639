/// <summary>
/// 复活时清楚路障
/// </summary>
public delegate void PlayerResurrectClearObstacle(float distance);
