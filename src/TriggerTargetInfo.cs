/*
 * Serializable record of a local transform plus center and size vectors.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerTargetInfo
{
    public Vector3 localPosition;

    public Quaternion localRotation;

    public Vector3 localScale;

    public Vector3 center;

    public Vector3 size;
}
