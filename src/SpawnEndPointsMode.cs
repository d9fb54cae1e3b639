/*
 * Three modes: AUTO zero and default, AUTOCLOSED one, EXPLICIT two.
 */
using UnityEngine;

public enum SpawnEndPointsMode
{
    AUTO,
    AUTOCLOSED,
    EXPLICIT,
}
