/// <summary>
/// Two implicitly numbered movement kinds; the first, zero, is the default.
/// </summary>
public enum ObstacleContainerType
{
    两点移动,
    曲线移动,
}
