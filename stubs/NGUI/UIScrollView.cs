// Stands in for NGUI's UIScrollView: the panel it sits on can be dragged along the axes its
// movement allows.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public Movement movement = Movement.Horizontal;

    /// Axes a Custom movement allows (non-zero = allowed).
    public Vector2 customMovement = new Vector2(1f, 0f);

    public bool canMoveHorizontally
    {
        get
        {
            return movement == Movement.Horizontal || movement == Movement.Unrestricted ||
                (movement == Movement.Custom && customMovement.x != 0f);
        }
    }

    public bool canMoveVertically
    {
        get
        {
            return movement == Movement.Vertical || movement == Movement.Unrestricted ||
                (movement == Movement.Custom && customMovement.y != 0f);
        }
    }
}
