/*
 * Drives an auto-fighting companion that plays an entrance sequence, then each frame finds the
 * nearest enemy, turns toward it and fires pooled bullets. The spawner must call SetPos, and
 * SetFireInfo for pets, right after AddComponent and before Start runs, because Start reads pos to
 * pick the camera shake and entrance animation. Update moves through ChuChangAniStep: 1 while the
 * entrance plays, 2 once the first animator state finishes, and 3 after the saved game state and
 * cameras are restored. PetFireInfo decides how often a special volley replaces or joins the
 * normal shots.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The spawner casts its integer pos straight to this enum, so 0 is Pet and 1 is Role.
/// </summary>
public enum NPCAutomPos
{
    Pet,
    Role,
}

[Serializable]
public class PetFireInfo
{
    [UniName("特殊子弹预制体")]
    public GameObject bullectPrefab;

    [UniName("是否让特殊子弹和普通子弹同时存在")]
    public bool createBothBullect = false;

    [UniName("宠物助战特殊子弹射击点")]
    public Transform[] points;

    /// <summary>
    /// Used as the divisor of bullectIndex, so it must be nonzero; with 10, shots 10, 20 and 30 are
    /// special.
    /// </summary>
    [UniName("特殊子弹隔几发出现一次")]
    public int specialSnap = 10;

    [UniName("特殊子弹伤害")]
    public int demage = 30;

    /// <summary>
    /// With specialSnap 10 and this set to 2, the remainders 1 and 2 give no normal shot, so shots
    /// 11 and 12 are skipped.
    /// </summary>
    [UniName("特殊子弹出现时后面几个普通子弹不出现")]
    public int specialkillNormal = 0;
}


public class NPCAutomAttackController : MonoBehaviour
{
    private PlayerModelController playerModelCtrl;
    private AnimatorControl aniCtrl;

    /// <summary>
    /// Seconds between shots; shoottime gathers frame time until it passes this.
    /// </summary>
    private float attackCD = 0.1f;
    private float shoottime = 0;

    private Vector3 firepoint = new Vector3(0f, 1.0f, 0f);
    private Transform target;

    /// <summary>
    /// 0 before Start, 1 during the entrance, 2 after it, 3 once the game has resumed.
    /// </summary>
    private int ChuChangAniStep = 0;

    private NPCAutomPos pos;

    private PetModelController petModelCtrl;

    private PetFireInfo petFireInfo;

    private const float STARTTURNSPEED = 3f;
    /// <summary>
    /// Rises every frame the companion is not yet facing its target, so long turns speed up.
    /// </summary>
    private float turnSpeed = STARTTURNSPEED;

    private float turnAccSpeed = 2;

    private Quaternion lookRotation;

    private int bullectIndex = 0;

    GameObject bulletObj = null;

    /// <summary>
    /// -1 marks a non-pet; petId 2 also makes normal bullets use the pet's own prefab.
    /// </summary>
    private int petId = -1; //不是宠物的标记-1

    void Awake()
    {
        playerModelCtrl = gameObject.GetComponent<PlayerModelController>();
        aniCtrl = gameObject.GetComponent<AnimatorControl>();
        ChuChangAniStep = 0;

        petModelCtrl = gameObject.GetComponent<PetModelController>();
    }

    /// <summary>
    /// Must run before Start, since Start reads pos to choose the entrance branch.
    /// </summary>
    public void SetPos(NPCAutomPos p, int petid = -1)
    {
        pos = p;
        petId = petid;
    }

    public void SetFireInfo(PetFireInfo info)
    {
        petFireInfo = info;
    }

    void Start()
    {
        shoottime = 0;

        firepoint = new Vector3(0f, 1.0f, 0f);

        ChuChangAniStep = 1;
        turnSpeed = STARTTURNSPEED;

        if (pos == NPCAutomPos.Pet)
        {
            // Invoke looks the method up by its string name, so renaming ShakeLeftCamera silently
            // stops the shake.
            Invoke("ShakeLeftCamera", 0.2f);
            //再播放宠物动画
            StartCoroutine("ShowPetAni");
        }
        else
        {
            Invoke ("ShakeRightCamera", 0.2f);
            aniCtrl.animator.SetTrigger ("CGStartSelectRole_2");
        }
    }
    //PetAuto动画
    IEnumerator ShowPetAni()
    {
        // PetID stays set for one frame only and is then reset to -1, so a transition keyed on it
        // can fire just once.
        aniCtrl.animator.SetInteger("PetID", petId);
        aniCtrl.animator.SetInteger("Run_Ani_Id", 2);
        yield return 1;
        aniCtrl.animator.SetInteger("PetID", -1);
    }

    //出场动画
    void ShakeLeftCamera()
    {
        iTweenCopy.ShakePosition(NPCAutomManager.instance.LeftCamera.gameObject, new Vector3(0.3f, 0.3f, 0f), 0.5f);
    }

    //出场动画
    void ShakeRightCamera()
    {
        iTweenCopy.ShakePosition(NPCAutomManager.instance.RightCamera.gameObject, new Vector3(0.3f, 0.3f, 0f), 0.5f);
    }

    void Update()
    {
        //处于出场动画或宠物动画模式
        if (aniCtrl.animator.GetCurrentAnimatorStateInfo(0).normalizedTime <= 1)
        {

        }
        else if (ChuChangAniStep == 1)
        {
            //继续播放出场动画
            if (pos == NPCAutomPos.Role) aniCtrl.animator.SetTrigger("StandAttackTrigger");
            ChuChangAniStep = 2;
        }
        else
        {
            // Puts back the state the manager saved before pausing and hands the view back to the
            // game camera; moving to step 3 makes this run once.
            if (ChuChangAniStep == 2 && Master.GameState == GameState.Pause)
            {
                Master.SetState(Master.preGameState);

                NPCAutomManager.instance.ResetCamera();
                ChuChangAniStep = 3;
            }

            // While paused, no search or firing happens.
            if (Master.GameState == GameState.Pause)
                return;

            SearchEnemy();
            Attack();
        }
    }

    void Attack()
    {
        if (target == null)
            return;

        TurnTo(target);

        shoottime += Time.deltaTime;
        if (shoottime > attackCD)
        {
            // Resetting to 0 instead of subtracting attackCD drops any leftover time, so at most
            // one shot fires per frame.
            shoottime = 0;
            CreateBullet();
        }
    }

    void TurnTo(Transform target)
    {
        lookRotation = Quaternion.LookRotation(target.position - gameObject.transform.position);


        // Once the yaw is within 0.03 degrees either way (across the 0/360 wrap too), the speed
        // resets. Otherwise turnSpeed grows by turnAccSpeed every frame, for example 3, 5, 7.
        if (Mathf.Abs(Mathf.DeltaAngle(gameObject.transform.rotation.eulerAngles.y, lookRotation.eulerAngles.y)) < 0.03f)
        {
            turnSpeed = STARTTURNSPEED;
        }
        else
        {
            turnSpeed += turnAccSpeed;
        }

        // Only the yaw is kept, so the companion never tilts. At 60 fps with turnSpeed 3, t is
        // 0.05; once t reaches 1 the rotation snaps to the target.
        gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0f, lookRotation.eulerAngles.y, 0f), Time.deltaTime * turnSpeed);
    }

    void CreateBullet()
    {
        // Incremented before the checks, so the first shot is index 1.
        bullectIndex++;
        if (petFireInfo != null)
        {
            // Index 20 with specialSnap 10 gives remainder 0, which makes it a special volley.
            if (bullectIndex % petFireInfo.specialSnap == 0)
            {
                CreateSpecialBullect();

                if (petFireInfo.createBothBullect)
                {
                    CreateNormalBullect();
                }
            }
            else
            {
                if (bullectIndex % petFireInfo.specialSnap > petFireInfo.specialkillNormal)
                {
                    CreateNormalBullect();
                }
            }
        }
        else
        {
            CreateNormalBullect();
        }
    }

    void CreateNormalBullect()
    {
        // Requires petFireInfo, because it supplies the prefab.
        if (petId == 2)
        {
            bulletObj = SpawnManager.Instance.GetSpawnObjectByPrefab(petFireInfo.bullectPrefab);
        }
        else
        {
            bulletObj = SpawnManager.Instance.GetSpawnObjectByPrefab(NPCAutomManager.instance.petBullects);
        }

        bulletObj.SetActive(true);

        bulletObj.transform.parent = gameObject.transform.parent;
        // firepoint is local to this object's parent anchor, not to the companion, and Translate
        // then moves the bullet one unit along its own forward.
        bulletObj.transform.localPosition = firepoint;
        bulletObj.transform.rotation = gameObject.transform.rotation;
        bulletObj.transform.Translate(bulletObj.transform.forward, Space.World);
        NGUITools.SetLayer(bulletObj, 0);
        Bullet bullet = bulletObj.GetComponent<Bullet>();
        // Attack returns early when there is no target, so target is set here.
        bullet.Init(target.transform.position, 0f);
        bullet.SetTarget(target.transform);
        bullet.bFrom = BulletFrom.NPC;
        // Normal bullets always deal 30, whatever PetFireInfo says.
        bullet.damage = 30;
    }

    void CreateSpecialBullect()
    {
        GameObject specialBullect = petFireInfo.bullectPrefab;

        // Fires one bullet per point; an empty array fires no special volley.
        foreach (Transform firePoint in petFireInfo.points)
        {
            bulletObj = SpawnManager.Instance.GetSpawnObjectByPrefab(specialBullect);
            bulletObj.SetActive(true);
            bulletObj.transform.parent = gameObject.transform.parent;
            bulletObj.transform.position = firePoint.position;
            bulletObj.transform.rotation = firePoint.rotation;
            NGUITools.SetLayer(bulletObj, 0);
            Bullet bullet = bulletObj.GetComponent<Bullet>();
            bullet.Init(target.transform.position, 0f);
            bullet.SetTarget(target.transform);
            bullet.bFrom = BulletFrom.NPC;
            bullet.damage = petFireInfo.demage;
        }
    }

    void SearchEnemy()
    {
        // Cleared first so a failed search leaves no stale target.
        target = null;
        target = PlayerControl.Instance.GetNearestEnemyPositon();
    }
}
