/*
 * Two modes: ONCE as zero and the default, LOOP as one.
 */
using UnityEngine;

public enum ObstacleWrapMode
{
    ONCE,
    LOOP,
}
