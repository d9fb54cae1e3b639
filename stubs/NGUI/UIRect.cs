// Stands in for NGUI's UIRect: the base of widgets and panels (cached game object and transform, alpha).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public GameObject cachedGameObject { get { return gameObject; } }

    public Transform cachedTransform { get { return transform; } }

    public abstract float alpha { get; set; }
}
