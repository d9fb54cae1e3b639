using UnityEngine;

/// <summary>
/// Small helpers for UI objects.
/// </summary>
public static class UI_TransformExtension
{
    /// <summary>
    /// Destroys every child; they leave the parent at once, so a grid repositioned right after
    /// sees only new children.
    /// </summary>
    public static void DeleteAllChild(this Transform t)
    {
        for (int i = t.childCount - 1; i >= 0; i--)
        {
            Transform child = t.GetChild(i);
            child.parent = null;
            Object.Destroy(child.gameObject);
        }
    }

    public static void ResetTransform(this Transform t)
    {
        t.localPosition = Vector3.zero;
        t.localRotation = Quaternion.identity;
        t.localScale = Vector3.one;
    }

    /// <summary>
    /// Sets the active state only when it differs, so an object already in that state gets no
    /// OnEnable/OnDisable.
    /// </summary>
    public static void UIResetActive(this GameObject go, bool active)
    {
        if (go.activeSelf != active)
        {
            go.SetActive(active);
        }
    }
}
