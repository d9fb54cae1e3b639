using UnityEngine;

/// <summary>
/// The turret model of the offer panel: PlayAni plays its "show" clip on the model's Animation.
/// </summary>
public class WeaponDriver : MonoBehaviour
{
    public string showClip = "show";

    public void PlayAni(int _weaponId)
    {
        Animation anim = GetComponent<Animation>();
        if (anim != null) {
            anim.Play(showClip);
        }
    }
}
