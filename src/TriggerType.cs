/// <summary>
/// 触发区的类型
/// </summary>
public enum TriggerType
{
    /// <summary>
    /// Normal is 0, the default trigger.
    /// </summary>
    普通,   // 直线跑
    上跳,   // 跳跃
    下滑,   // 下滑
}
