/*
 * Serializable camera values: background colour, culling layer mask and field of view.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraAttribute
{
    public Color backgroundColor;
    public LayerMask cullingMask;
    public float fieldOfView;
}
