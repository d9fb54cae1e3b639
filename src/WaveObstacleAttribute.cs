/*
 * Bobs a transform vertically by sampling an animation curve. Init stores the transform and its
 * starting local position, then each Update rewrites local y.
 */
using System;
using UnityEngine;

[Serializable]
public class WaveObstacleAttribute
{
    /// <summary>
    /// Must run before Update, which reads Self and StartPos.
    /// </summary>
    public void Init(Transform tr)
    {
        this.Self = tr;
        this.StartPos = this.Self.localPosition;
    }

    public void Update()
    {
        // Adding world x plus z to the time phase-shifts objects by position; at x=2, z=3 the
        // curve is sampled at Time.time+5, and the result is added to the start height.
        this.Self.localPosition = new Vector3(this.Self.localPosition.x, this.WaterClip.Evaluate(Time.time + (this.Self.position.z + this.Self.position.x)) + this.StartPos.y, this.Self.localPosition.z);
    }

    public AnimationCurve WaterClip;

    public float swing = 0.5f;

    private Vector3 StartPos;

    private Transform Self;

    private Keyframe[] ks;
}
