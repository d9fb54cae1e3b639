using UnityEngine;

/// <summary>
/// The "got" mark's intro: startIntro scales the object from startScale down to its own scale over
/// duration seconds (at once when skipAnimation).
/// </summary>
public class LTStarAnima : MonoBehaviour
{
    public float startScale = 3f;
    public float duration = 0.3f;

    Vector3 endScale;
    float time = -1f;

    public void startIntro(bool skipAnimation)
    {
        if (time < 0f) {
            endScale = transform.localScale;
        }
        if (skipAnimation) {
            time = -1f;
            transform.localScale = endScale;
            return;
        }
        time = 0f;
        transform.localScale = endScale * startScale;
    }

    void Update()
    {
        if (time < 0f)
            return;
        time += Time.deltaTime;
        float t = Mathf.Clamp01(time / duration);
        transform.localScale = Vector3.Lerp(endScale * startScale, endScale, t);
        if (t >= 1f) {
            time = -1f;
        }
    }
}
