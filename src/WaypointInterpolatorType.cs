/// <summary>
/// Four interpolator kinds with explicit values 0 to 3; an unset field holds the first member.
/// </summary>
public enum WaypointInterpolatorType
{
    三次插值样条曲线 = 0,
    直线 = 1,
    贝塞尔曲线 = 2,
    圆弧曲线 = 3,
}
