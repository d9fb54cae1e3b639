/*
 * Two implicitly numbered animation kinds; the first is zero and the default.
 */
using UnityEngine;

public enum KeyframeAnimType
{
    行走循环,
    行走循环加关键帧动画,
}
