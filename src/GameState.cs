using UnityEngine;

/// <summary>
/// None is 0; any stored or compared states depend on this declaration order.
/// </summary>
public enum GameState
{
    None,
    Start,          // 开始
    Pause,          // 暂停
    Running,        // 运行
    Die,            // 角色死亡
    Resume,         // 角色复活

    LevelComplete,  // 过关
    Cutscenes,   // 过场动画
}
