/*
 * Thirteen implicitly numbered kinds, zero to twelve; inserting a member shifts every later stored
 * value.
 */
using UnityEngine;

/// <summary>
/// 障碍物动画播放放松
/// </summary>
public enum ObstacleAnimType
{
    无,
    待机循环,
    待机循环加距离触发,
    播放一次加距离触发,
    距离触发加待机循环,
    待机循环加碰撞触发,
    随机动画,
    循环抵达目标点触发,
    距离触发加循环抵达目标点静止,
    距离触发加随机动画,
    距离触发一个动画,

    时间触发连环动画,
    原点触发一个动画,
}
