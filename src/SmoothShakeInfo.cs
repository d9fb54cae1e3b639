/*
 * Serializable grouping of several shake settings with an integer loop timer value.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothShakeInfo
{
    public SmoothShakeAttribute[] shakeAttributes;
    public int loopTimer;
}
