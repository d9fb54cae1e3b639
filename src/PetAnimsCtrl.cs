using UnityEngine;

/// <summary>
/// Plays a pet model's clips on its Animation: PlayUpgrade plays "upgrade".
/// </summary>
public class PetAnimsCtrl : MonoBehaviour
{
    public string upgradeClip = "upgrade";

    public void PlayUpgrade(int petId)
    {
        Animation anim = GetComponent<Animation>();
        if (anim != null) {
            anim.Play(upgradeClip);
        }
    }
}
