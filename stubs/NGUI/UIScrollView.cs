// Stands in for NGUI's UIScrollView: the panel it sits on can be dragged along the axes its
// movement allows.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
    }

    public Movement movement = Movement.Horizontal;

    public bool canMoveHorizontally
    {
        get
        {
            return movement == Movement.Horizontal;
        }
    }

    public bool canMoveVertically
    {
        get
        {
            return movement == Movement.Vertical;
        }
    }
}
