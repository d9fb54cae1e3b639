/*
 * Runs a flying boss through a timed state machine in Update. The states are an entry phase, an
 * idle loop along a spline, an attack-preparation phase that spawns destructible cross markers on
 * attack points, and then either a skill cast or a charge at the player. The field statsTime is
 * shared by every timed state: CheckStatsChange advances it and resets it on each transition, and
 * the field time is the shared spline clock. If every cross is destroyed, OnAttackPointDestroy
 * calls OnHurt and moves the boss to 受伤. At deadHealth the game pauses and a role-specific victory
 * CG plays, and its end callback resumes play and removes the boss.
 */
using UnityEngine;
using System.Collections;

public class BossBelizalCtrl : MonoBehaviour
{
    public Transform belizalTr;
    public Animator animator;
    public float radius = 10;
    public float speed = 5;
    public float attackMoveSpeed = 5f;
    public Vector3 original;


    Transform self;
    public Vector3 targetPos;

    public SplineController splineCtrl;

    enum BossBelizalStats
    {
        出场,
        待机漂浮,
        攻击准备,
        开始攻击,
        近身攻击,
        释放技能,
        受伤,
        死亡,
    }

    public float health = 1000;

    /// <summary>
    /// Health floor that counts as death. OnHurt clamps curHealth to this value and never lets it
    /// go lower.
    /// </summary>
    public float deadHealth = 100;

    BossBelizalStats stats;

    public GameObject APCrossPrefab;

    public Transform[] attckPoints;

    public float normalDistance;


    public int completeCameraAnimID;
    Transform mainCamTrans;

    public GameObject[] FinishedCGPrefab;

    float curHealth;

    BossBelizalMoveCtrl moveCtrl;

    BossGolzaAttackPointCtrl attackPointCtrl;

    void OnEnable()
    {
        self = transform;
        mainCamTrans = Camera.mainCamera.transform;
        moveCtrl = GetComponent<BossBelizalMoveCtrl>();
        // The distance mover stays off until the entry phase ends, when Update enables it and
        // gives it normalDistance.
        moveCtrl.enabled = false;
        curHealth = health;
        attackPointCtrl = GetComponent<BossGolzaAttackPointCtrl>();
        GetComponent<Character>().isReverse = true;
    }

    public void Init()
    {
        original = self.position;

        splineCtrl.Setup(true, true);

        // Init places the boss at the spline's start point, the same place where IdleMove's clock
        // begins.
        belizalTr.localPosition = splineCtrl.getPointAtTime(0);

        stats = BossBelizalStats.出场;
    }

    int AttackID;
    float statsTime;
    float time;
    public void Update()
    {
        // Everything freezes while the game is not Running, timers included. This covers the pause
        // set in OnBossDead during the victory CG.
        if (Master.GameState != GameState.Running)
            return;
        switch (stats)
        {
            case BossBelizalStats.出场:
                // The entry timer advances only on frames where the player is riding, so the
                // 2-second wait counts riding time only.
                if (PlayerControl.Instance.character.isRide)
                {
                    if (CheckStatsChange(2, BossBelizalStats.待机漂浮))
                    {
                        moveCtrl.enabled = true;
                        moveCtrl.SetDistance(normalDistance);
                        if (!PlayerControl.Instance.character.isRunBack)
                        {
                            PlayerControl.Instance.RunBackAndFreeShoot();
                        }
                    }
                }
                belizalTr.LookAt(mainCamTrans);
                break;
            case BossBelizalStats.待机漂浮:

                IdleMove();
                // After 4 seconds of idle drifting, the attack crosses start to appear.
                if (CheckStatsChange(4, BossBelizalStats.攻击准备))
                {
                    ShowAttackCross();
                }


                break;
            case BossBelizalStats.攻击准备:
                // The attack fires once the cross duration has passed, unless every cross is
                // destroyed first, which sends the boss to 受伤.
                CheckStatsChange(attackPointCrossShowTime, BossBelizalStats.开始攻击);
                break;
            case BossBelizalStats.开始攻击:
                DoAttack();
                break;
            case BossBelizalStats.释放技能:
                CheckStatsChange(4, BossBelizalStats.待机漂浮);

                // statsTime was reset to 0 on entry and is advanced by the call above. With
                // skillHurtTime at 1.5, one hurt event goes out 1.5 s in, and the boss returns to
                // idle at 4 s.
                if (statsTime > skillHurtTime && !isDispatchHurt)
                {
                    isDispatchHurt = true;
                    GameEventDispatcher.dispatcherEvent(this, new CharacterGetHurtEvent(1,true));
                }
                break;

            case BossBelizalStats.近身攻击:
                //撞击玩家，发事件，然后远离
                if (isForward)
                {
                    // LineMove returns true once the boss is within about 4.47 units of the player
                    // (squared distance under 20). At that point the contact animation and a
                    // single hurt event fire, and the boss turns back.
                    if (LineMove(PlayerControl.Instance.trans.position))
                    {
                        animator.SetTrigger("ContactTrigger");
                        isForward = false;

                        GameEventDispatcher.dispatcherEvent(this, new CharacterGetHurtEvent(1, true)); 
                    }
                }
                else
                {
                    // The return target is the spline point at the current clock, converted from
                    // this object's local space to world space. Arriving there resumes idle.
                    if (LineMove(self.TransformPoint(splineCtrl.getPointAtTime(time))))
                    {
                        stats = BossBelizalStats.待机漂浮;
                    }
                }
                break;
            case BossBelizalStats.受伤:
                CheckStatsChange(2, BossBelizalStats.待机漂浮);
                break;
        }
    }

    public float skillHurtTime = 1.5f;
    bool isForward =true;
    bool isDispatchHurt =false;

    void UpdateMove()
    {

    }

    /// <summary>
    /// The parameter named stats shadows the field, so the field is written as this.stats. Example:
    /// with t = 2 at 50 fps, about 101 calls pass before the state switches and the timer resets.
    /// </summary>
    bool CheckStatsChange(float t,BossBelizalStats stats)
    {
        statsTime += Time.deltaTime;
        if (statsTime > t)
        {
            this.stats = stats;
            statsTime = 0;
            return true;
        }
        return false;
    }

    void IdleMove()
    {
        // The clock wraps rather than clamps. With Duration 6, a time of 6.01 becomes 0.01, so the
        // spline loops smoothly.
        time += Time.deltaTime;
        if (time > splineCtrl.Duration)
            time -= splineCtrl.Duration;
        belizalTr.localPosition = splineCtrl.getPointAtTime(time);
        belizalTr.LookAt(mainCamTrans);
    }

    void MoveTo(Vector3 pos)
    {
        time += Time.deltaTime; 
            if (time > splineCtrl.Duration)
                time -= splineCtrl.Duration;
        belizalTr.localPosition = splineCtrl.getPointAtTime(time);
        belizalTr.LookAt(Camera.mainCamera.transform);
    }

    bool LineMove(Vector3 pos)
    {
        // Each frame moves a fixed world-space step toward pos. Example: attackMoveSpeed 5 at 0.02
        // s per frame gives 0.1 units per frame.
        belizalTr.Translate((pos-belizalTr.position).normalized * attackMoveSpeed * Time.deltaTime, Space.World);

        if ((pos - belizalTr.position).sqrMagnitude < 20)
            return true;
        return false;
    }

    Vector3 start;
    int attackPointNum;
    GameObject[] attackCrossObjs;
    void BeizerMove(Vector3 pos)
    {

        // time acts as the fraction from start to pos. With speed 2, each leg takes 0.5 s, and
        // after that a new random target is picked.
        time += Time.deltaTime * speed;
        self.position = start + (pos - start) * time;

        if (time >= 1)
        {
            GoToNextPos();
            start = self.position;
            time = 0;
        }
    }

    void GoToNextPos()
    {
        // The z component is dropped, so the target lies in the XY disk of the given radius around
        // original. Example: radius 10 and a sphere point of (0.6, 0, 0.8) give original + (6, 0,
        // 0).
        Vector3 circlePos = Random.onUnitSphere * radius;
        targetPos = original + new Vector3(circlePos.x,circlePos.y,0);
    }

    AttackPointData attackPointData;
    #region logic

    float attackPointCrossShowTime = 0;

    void ShowAttackCross()
    {
        GetAttackID();

        attackPointData = attackPointCtrl.GetAttackPointDataByAttackID(AttackID);
        // The point data's duration sets how long 攻击准备 lasts before 开始攻击.
        attackPointCrossShowTime = attackPointData.duration;

        StartCoroutine(ShowAttackPointCross());
        // The body collider stays off while crosses are shown. HideAttackPointCross,
        // OnAttackPointDestroy and GetHurt turn it back on.
        belizalTr.GetComponent<SphereCollider>().enabled = false;
    }

    IEnumerator ShowAttackPointCross()
    {
        belizalTr.GetComponent<SphereCollider>().enabled = false;
        attckPoints = attackPointData.trans;
        attckPointHealths = attackPointData.healths;
        destroyPointNum = 0;

        attackPointNum = attckPoints.Length;
        attackCrossObjs = new GameObject[attckPoints.Length];
        for (int i = 0; i < attckPoints.Length; i++)
        {
            GameObject attackCrossObj = Instantiate(APCrossPrefab);
            attackCrossObj.transform.parent = attckPoints[i];
            attackCrossObj.transform.localPosition = Vector3.zero;
            attackCrossObj.transform.localRotation=Quaternion.identity;
            attackCrossObj.GetComponent<LookAtTarget>().target = Camera.mainCamera.transform;
            // An empty health list gives every cross 2 health. Otherwise each cross takes the
            // health at its own index.
            if(attckPointHealths.Length == 0)
                attackCrossObj.GetComponent<AttackPointCtrl>().Init(OnAttackPointDestroy, 2f);
            else
                attackCrossObj.GetComponent<AttackPointCtrl>().Init(OnAttackPointDestroy, attckPointHealths[i]);
            attackCrossObjs[i] = attackCrossObj;

            // Crosses appear one at a time, separated by attackPointShowGapTime.
            yield return new WaitForSeconds(attackPointCtrl.attackPointShowGapTime); 
        }
    }

    int destroyPointNum = 0;
    float[] attckPointHealths;

    public void OnAttackPointDestroy()
    {
        destroyPointNum++;
        // attackPointNum is the full point count set when spawning starts, so the hurt fires only
        // after every cross in the set is destroyed.
        if (destroyPointNum == attackPointNum)
        {
            attackCrossObjs = null;
            OnHurt(attackPointData.damage);
            animator.SetTrigger("HurtTrigger");
            stats = BossBelizalStats.受伤;
            statsTime = 0;

            belizalTr.GetComponent<SphereCollider>().enabled = true;
        }
    }

    public void OnHurt(float damage)
    {
        // Example: with deadHealth 100 and curHealth 150, a hit of 80 goes below the floor, so
        // curHealth is clamped to 100 and OnBossDead runs. Further hits are ignored.
        if (curHealth > deadHealth && stats!= BossBelizalStats.死亡)
        {
            curHealth -= damage;
            if (LTUIInterface.instance != null)
                LTUIInterface.instance.UpdateBossBlood(curHealth, health);
            if (curHealth <= deadHealth)
            {
                curHealth = deadHealth;
                OnBossDead();
            }
        }
    }



    void OnBossDead()
    {
        stats = BossBelizalStats.死亡;
        // Pausing stops this component's Update until OnVictoryCGEnd sets Running again.
        Master.GameState = GameState.Pause;
        CameraFollow.Instance.SetCompleteAnimID(completeCameraAnimID);
        LevelModelManager.Instance.showFinishCGAnim = false;
        int roleIndex = GameDataManager.getCurrentRoleIndex();
        // The CG prefab is chosen by the current role index, so the array needs one entry per
        // role.
        BossGolzaCGCtrl cgCtrl = GameObject.Instantiate(FinishedCGPrefab[roleIndex]).GetComponent<BossGolzaCGCtrl>();
        cgCtrl.Play(OnVictoryCGEnd);
     
    }

    void OnVictoryCGEnd()
    {
        // Outside level mode this callback does nothing, so the game stays paused and the boss
        // remains.
        if (GameControl.Instance.isLevelMode)
        {
            Master.GameState = GameState.Running;
            GameDataManager.addVal(G_DataType.EliteMonsterKillNum, 1);
            Destroy(gameObject);
        }
    }
    #endregion

    public void HideAttackPointCross()
    {
        // Each cross is destroyed after a 0.1 s delay.
        for (int i = 0; i < attackCrossObjs.Length; i++)
            Destroy(attackCrossObjs[i], 0.1f);
        attackCrossObjs = null;

        belizalTr.GetComponent<SphereCollider>().enabled = true;
    }


    void GetHurt()
    {
        animator.SetTrigger("HurtTrigger");
        stats = BossBelizalStats.受伤;
        statsTime = 0;

        belizalTr.GetComponent<SphereCollider>().enabled = true;
    }

    void GetAttackID()
    {
        // The integer Range excludes its upper bound, so AttackID is either 1 or 2.
        AttackID = UnityEngine.Random.Range(1,3);
    }

    void DoAttack()
    {
        // AttackID was chosen in ShowAttackCross when this round's crosses were spawned.
        switch (AttackID)
        {
            case 1:
                CastSkill();
                break;
            case 2:
                MeleeAttack();
                break;
        }
    }

    void CastSkill()
    {
        HideAttackPointCross();

        animator.SetTrigger("AttackTrigger");
        animator.SetInteger("AttackID",1);

        stats = BossBelizalStats.释放技能;
        // The flag is cleared so that the skill's hurt event can fire once this round.
        isDispatchHurt = false;
    }

    void MeleeAttack()
    {
        HideAttackPointCross();
        animator.SetTrigger("AttackTrigger");
        animator.SetInteger("AttackID",2);
        stats = BossBelizalStats.近身攻击;
        // The charge starts in its forward leg, toward the player.
        isForward = true;
    }
}
