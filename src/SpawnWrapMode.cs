/*
 * Two modes: ONCE as zero and the default, LOOP as one.
 */
using UnityEngine;

public enum SpawnWrapMode
{
    ONCE,
    LOOP,
}
