using UnityEngine;

/// <summary>
/// The curved arrow of the mission map: its head runs from where the arrow stands to the target
/// along a curve bent up by curveHeight, over time seconds, then onArrive runs.
/// </summary>
public class MeshImageCurve : MonoBehaviour
{
    public float time = 1f;
    public float curveHeight = 150f;

    private Vector3 m_start;
    private Vector3 m_control;
    private Vector3 m_end;
    private Vector3 m_head;
    private float m_progress = -1;
    private System.Action m_onArrive;

    public void ShowEffect(Transform target, System.Action onArrive)
    {
        m_start = transform.position;
        m_end = target.position;
        m_control = (m_start + m_end) / 2 + Vector3.up * curveHeight;
        m_head = m_start;
        m_onArrive = onArrive;
        m_progress = 0;
    }

    void Update()
    {
        if (m_progress < 0)
            return;
        m_progress = Mathf.Min(1f, m_progress + Time.deltaTime / time);
        float u = 1 - m_progress;
        m_head = m_start * (u * u) + m_control * (2 * u * m_progress) + m_end * (m_progress * m_progress);
        if (m_progress >= 1f)
        {
            m_progress = -1;
            m_onArrive();
        }
    }
}
