/*
 * Gesture kinds numbered from zero in declaration order, so None equals 12.
 */
using UnityEngine;

public enum Gesture
{
    Left = 0,
    Right,
    Up,
    Down,
    Click,
    Dark,
    ShowTip,
    MeshRoom,
    Slingshot_1,
    SlingShot_2,
    River,
    End,
    None,
}
