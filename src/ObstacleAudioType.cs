/// <summary>
/// Five implicitly numbered audio kinds; the first, zero, is the default value.
/// </summary>
public enum ObstacleAudioType
{
    无,
    无限循环,
    动画触发,
    碰撞触发,
    距离触发,
}
