/*
 * Two modes: NODE as zero and the default, TANGENT as one.
 */
using UnityEngine;

public enum SpawnOrientationMode
{
    NODE,
    TANGENT,
}
