using UnityEngine;

/// <summary>
/// The JinBao character of the mission map: an enter clip, then idle; an action clip when asked,
/// then idle again. Busy while a clip other than idle plays.
/// </summary>
public class JinBaoAnimatorCotroller : MonoBehaviour
{
    public static JinBaoAnimatorCotroller Instance;

    public Animation anim;
    public float enterTime = 1f;
    public float actionTime = 1.5f;

    private float busyTime;

    void Awake()
    {
        Instance = this;
    }

    public void playEnter()
    {
        Play("enter", enterTime);
    }

    public void playAction()
    {
        Play("action", actionTime);
    }

    public bool IsIdle()
    {
        return busyTime <= 0;
    }

    void Play(string clip, float time)
    {
        anim.Play(clip);
        busyTime = time;
    }

    void Update()
    {
        if (busyTime > 0)
        {
            busyTime -= Time.deltaTime;
            if (busyTime <= 0)
                anim.Play("idle");
        }
    }
}
