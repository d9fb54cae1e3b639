/*
 * Two modes: ONCE as zero and the default, LOOP as one.
 */
using UnityEngine;

public enum eWrapMode
{
    ONCE,
    LOOP,
}
