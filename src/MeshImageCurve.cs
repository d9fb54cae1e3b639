using UnityEngine;

/// <summary>
/// The curved arrow of the mission map: it reaches the target time seconds after ShowEffect, then
/// onArrive runs. The curve itself is art this build does not draw.
/// </summary>
public class MeshImageCurve : MonoBehaviour
{
    public float time = 1f;

    private float m_progress = -1;
    private System.Action m_onArrive;

    public void ShowEffect(Transform target, System.Action onArrive)
    {
        m_onArrive = onArrive;
        m_progress = 0;
    }

    void Update()
    {
        if (m_progress < 0)
            return;
        m_progress = Mathf.Min(1f, m_progress + Time.deltaTime / time);
        if (m_progress >= 1f)
        {
            m_progress = -1;
            m_onArrive();
        }
    }
}
