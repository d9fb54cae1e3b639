/// <summary>
/// 触发结果
/// </summary>
public enum TriggerResult
{
    /// <summary>
    /// Declared first, so this member is zero and is the enum's default value.
    /// </summary>
    角色受伤,
    生成物体,
    点击击飞,
    碰撞击飞,
    加速,
    弹跳,
    收集,
    生成收集物组,
    不销毁加角色受伤,
    复活销毁加角色受伤,
    中毒,
    道路弯曲,
    减速,
    打击BOSS,
    播放屏幕特效,
    主角跟随,
}
