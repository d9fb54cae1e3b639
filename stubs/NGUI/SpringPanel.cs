// Stands in for NGUI's SpringPanel: moves a panel's local position to a target over frames,
// easing in like a spring, shifting the clip offset the other way so the clip region stays put.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
    public delegate void OnFinished();

    public Vector3 target = Vector3.zero;
    public float strength = 10f;
    public OnFinished onFinished;

    UIPanel mPanel;

    void Update()
    {
        if (mPanel == null) mPanel = GetComponent<UIPanel>();
        float delta = Time.unscaledDeltaTime;
        Vector3 before = transform.localPosition;
        // Closes the same share of the remaining distance per unit of time, whatever the frame rate.
        Vector3 after = Vector3.Lerp(before, target, 1f - Mathf.Exp(-strength * delta));
        bool done = (after - target).sqrMagnitude < 0.01f;
        if (done) after = target;

        Vector3 offset = after - before;
        if (mPanel != null)
        {
            Vector2 cr = mPanel.clipOffset;
            mPanel.clipOffset = new Vector2(cr.x - offset.x, cr.y - offset.y);
        }
        transform.localPosition = after;

        if (done)
        {
            enabled = false;
            if (onFinished != null) onFinished();
        }
    }

    /// Starts (or retargets) the spring on the panel's object.
    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>();
        if (sp == null) sp = go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.onFinished = null;
        sp.enabled = true;
        return sp;
    }
}
