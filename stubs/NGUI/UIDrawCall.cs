// Stands in for NGUI's UIDrawCall: only its Clipping kinds (how a panel clips its content).
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None,
        SoftClip,
    }
}
