/// <summary>
/// 障碍物类型列表
/// </summary>
public enum ObstacleType
{
    /// <summary>
    /// Static is 0, so an unset obstacle is treated as static.
    /// </summary>
    静态障碍,
    两点移动,
    原地漂浮,
    曲线移动,
    积木动画,
    折线移动,
    多功能
}
