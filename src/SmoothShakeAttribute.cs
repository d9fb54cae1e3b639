/*
 * Serializable settings for one shake component: its direction, speed and offset amount.
 */
using System;
using UnityEngine;

[Serializable]
public class SmoothShakeAttribute
{
    public SmoothShakeDirect shakeDirect;
    public float shakeSpeed;
    public float shakeOffset;
}
