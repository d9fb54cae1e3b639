using UnityEngine;

/// <summary>
/// Plays a role model's select clip in a UI page: PlaySelect(index) plays "select" + index on the
/// model's Animation, looped or once.
/// </summary>
public class UIAnimatorControl : MonoBehaviour
{
    public void PlaySelect(int index, bool loop, bool playSound)
    {
        Animation anim = GetComponent<Animation>();
        if (anim != null) {
            anim.wrapMode = loop ? WrapMode.Loop : WrapMode.Once;
            anim.Play("select" + index);
        }
    }
}
