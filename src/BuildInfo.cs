/*
 * Serializable record of one build piece: its name, local position, rotation and scale as vectors,
 * component data, and spawned and hidden flags.
 */
using System;
using UnityEngine;
[Serializable]
public class BuildInfo
{
    public string buildName;
    public Vector3 localPosition;
    public Vector3 localRotation;
    public Vector3 localScale;
    public BuildComponentInfo buildCompInfo;
    public bool isSpawned;
    public bool isHide;
}
