/// <summary>
/// 玩家主动触发的事件
/// </summary>
public enum PlayerAction
{
    /// <summary>
    /// Values are positional from 0; append new actions at the end to keep stored values stable.
    /// </summary>
    SwipeRight,     // 强制左右方向移动、跳跃、滑行
    ShowFog,        // 隐藏前方远景背景

    ForbidSkill,    // 禁用技能
    CanUseSkill,    // 允许使用技能

    TestPet,        // 测试设置宠物
}
