using UnityEngine;

/// <summary>
/// None is 0, so a freshly created field reads as no mode rather than NormalRun.
/// </summary>
public enum GameMode
{
    None,
    NormalRun,      // 普通运行模式
    SplineRun,      // 普通运行模式
    Die,            // 死亡模式
    Fly,            // 飞行模式
    HighJump,       // 高台跳跃
    MonkeyJump,     // 猴子跳跃模式
    Acc,            // 加速
    Titan,          // 巨人
    BossFly,        // Boss飞
    Guide,          // 引导关卡操作
    DriveTiger,
}
