using UnityEngine;

/// <summary>
/// Show/hide animation of a note: the intro activates the object and scales it up from 0, the outro
/// scales it down and deactivates it.
/// </summary>
public class LTAnimation : MonoBehaviour
{
    public enum AnimaStatus
    {
        Start,  // shown
        Intro,  // showing
        Stop,   // hidden
        Outro   // hiding
    }

    public float duration = 0.3f;
    public AnimaStatus mStatus = AnimaStatus.Stop;
    private float elapsed;

    public void startIntro()
    {
        mStatus = AnimaStatus.Intro;
        elapsed = 0f;
        transform.localScale = Vector3.zero;
        gameObject.SetActive(true);
    }

    public void startOutro()
    {
        mStatus = AnimaStatus.Outro;
        elapsed = 0f;
    }

    void Update()
    {
        if (mStatus != AnimaStatus.Intro && mStatus != AnimaStatus.Outro)
            return;
        elapsed += Time.deltaTime;
        float t = Mathf.Clamp01(elapsed / duration);
        transform.localScale = Vector3.one * (mStatus == AnimaStatus.Intro ? t : 1f - t);
        if (t < 1f)
            return;
        if (mStatus == AnimaStatus.Intro)
        {
            mStatus = AnimaStatus.Start;
        }
        else
        {
            mStatus = AnimaStatus.Stop;
            gameObject.SetActive(false);
        }
    }
}
