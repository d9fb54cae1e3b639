/*
 * Zero marks the empty kind; the fifteen others take sixteen through thirty, so one to fifteen
 * name nothing.
 */
using UnityEngine;

/// <summary>
/// 子弹的种类
/// </summary>
public enum ShotType
{
    空 = 0,
    导弹_1 = 16,
    导弹_2 = 17,
    导弹_3 = 18,
    导弹_4 = 19,
    导弹_5 = 20,
    导弹_6 = 21,
    导弹_7 = 22,
    导弹_8 = 23,
    导弹_9 = 24,
    导弹_10 = 25,
    导弹_11 = 26,
    导弹_12 = 27,
    导弹_13 = 28,
    导弹_14 = 29,
    导弹_15 = 30,
}
