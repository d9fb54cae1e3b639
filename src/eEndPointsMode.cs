/*
 * Three modes: AUTO zero and default, AUTOCLOSED one, EXPLICIT two.
 */
using UnityEngine;

public enum eEndPointsMode
{
    AUTO,
    AUTOCLOSED,
    EXPLICIT,
}
