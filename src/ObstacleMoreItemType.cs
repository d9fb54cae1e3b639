/// <summary>
/// Enum with five members with implicit values 0 through 4 in declaration order.
/// </summary>
public enum ObstacleMoreItemType
{
	显示,
	隐藏,
	移动,
	旋转,
	动画
}
