/*
 * Plays a pet skill cutscene. On enable it sets the pet skill trigger and PetID (the current pet
 * index + 1) on mainAnim and the camera. While the animator is in a PetSkill-tagged state, Update
 * spawns the configured particles as the animation passes each config's time. Past endTime it
 * calls OnCGEnd and destroys itself.
 */
using UnityEngine;

public class PetSkillCGCtrl : LevelCGCtrl
{
    public Animation camAnim;

    public Animator camAnimator;

    public AnimationClip camAnimClip;

    public float endTime;

    public ATMParticleConfig[] ATMParticleConfigs;

    int part2Step;

    public void OnEnable()
    {
        mainAnim.SetTrigger("PetSkillTrigger");
        int petID = GameDataManager.getCurrentPetIndex();
        // PetID is one-based here: pet index 0 becomes PetID 1.
        mainAnim.SetInteger("PetID",petID+1);
        if(camAnim != null)
            camAnim.Play(camAnimClip.name);
        if (camAnimator != null)
            camAnimator.SetInteger("PetID",petID+1);
        // The particle cursor is reset so that a re-enabled cutscene spawns every effect again.
        part2Step =0;
    }

    public void Update()
    {
        if (mainAnim.GetCurrentAnimatorStateInfo(0).IsTag("PetSkill"))
        {
            if (mainAnim.GetCurrentAnimatorStateInfo(0).normalizedTime > endTime)
            {
                if (OnCGEnd != null)
                    OnCGEnd();
                Destroy(gameObject);
            }
            UpdateATMPart2();
        }
    }

    void UpdateATMPart2()
    {
        // Only the next config is checked, so at most one effect spawns per frame, and configs are
        // handled in array order.
        if (part2Step < ATMParticleConfigs.Length)
        {
            if (mainAnim.GetCurrentAnimatorStateInfo(0).normalizedTime > ATMParticleConfigs[part2Step].time)
            {
                CreateParticle(ATMParticleConfigs[part2Step]);
                part2Step++;
            }
        }
    }

    void CreateParticle(Vector3 pos, GameObject prefab)
    {
        Instantiate(prefab,pos,prefab.transform.rotation);
    }

    void CreateParticle(ATMParticleConfig particleConfig)
    {
        // The effect spawns at the anchor's current position with the prefab's own rotation. With
        // isFollow it is parented to the anchor so it moves along with it.
        GameObject effect = Instantiate(particleConfig.effect_p, particleConfig.parent_t.position, particleConfig.effect_p.transform.rotation);

        if(particleConfig.isFollow)
        {
            effect.transform.parent= particleConfig.parent_t ;
        }
    }
}
