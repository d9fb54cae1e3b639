/*
 * Controls a minion. It flies to a slot set in the player's local axes by offset, locks to that
 * slot while showing its cross, and then, when AttackPlayer is called, dives at the player. On
 * arrival it dispatches a hurt event and destroys itself. OnHurt lowers Health, and at zero it
 * fires the destroy callback, spawns an effect and removes the object.
 */
using UnityEngine;

public class BossGolzaMonsterCtrl : MonoBehaviour {

    public enum GMonsterCtrl
    {
        接近玩家,
        相对玩家静止,
        攻击,
        
    }

    public float speed;
    public float Health = 5;
    public float damage = 1;

    public Transform monsterTrans;
    public Transform apCross;
    public GameObject exploreEffect;
    public Vector3 offset;

    public Animation modelAni;
    public AnimationClip moveAni;
    public AnimationClip attackAni;
    bool isPlayAni = false;

    public GMonsterCtrl stats;
    [HideInInspector]
    public Transform playerTrans;

    public void OnEnable()
    {
        // Each enable resets the minion to approach mode with its cross hidden and its move
        // animation playing.
        playerTrans =PlayerControl.Instance.transform;
        self = transform;
        stats = GMonsterCtrl.接近玩家;

        apCross.gameObject.SetActive(false);
        isPlayAni = false;

        modelAni.Play(moveAni.name);
    }

    public delegate void OnDestroy();
    OnDestroy callBack;
    public void Init(Vector3 offset,OnDestroy callback)
    {
        this.offset = offset;
        callBack = callback;
    }
    void Update()
    {
        switch (stats)
        {
            case GMonsterCtrl.接近玩家:
                MoveToNearPos();
                break;
            case GMonsterCtrl.相对玩家静止:
                KeepNearPosition();
                break;
            case GMonsterCtrl.攻击:
                MoveToPlayer();
                break;
        }
    }

    float flyTime;
    Transform self;
    Vector3 target;
    Vector3 moveDir;



    void MoveToNearPos()
    {
        // The slot is rebuilt every frame from the player's right, forward and up axes, so it
        // turns as the player turns.
        target = playerTrans.position + playerTrans.right * offset.x + playerTrans.forward * offset.z + playerTrans.up * offset.y;
        moveDir = (target - self.position).normalized * speed * Time.deltaTime;

        // If this frame's step would overshoot the remaining distance, the step is cut to the
        // exact remainder. Example: speed 10 at 0.02 s gives a step of 0.2, and with 0.15 left the
        // minion snaps to the slot and locks there.
        if (moveDir.sqrMagnitude > (target - self.position).sqrMagnitude)
        {
            stats = GMonsterCtrl.相对玩家静止;
            flyTime = 0;
            moveDir = (target - self.position);

            apCross.gameObject.SetActive(true);
        }

        self.Translate(moveDir, Space.World);
    }

    void MoveToPlayer()
    {
        // The dive aims 2 units along the player's up axis.
        target = playerTrans.position + playerTrans.up * 2;
        moveDir = (target - self.position).normalized * speed * Time.deltaTime;

        // The same overshoot test as the approach. On arrival the minion deals totalDamage and is
        // destroyed instead of moving.
        if (moveDir.sqrMagnitude > (target - self.position).sqrMagnitude)
        {
            //减血
            GameEventDispatcher.dispatcherEvent(this, new CharacterGetHurtEvent(totalDamage, true)); 
            Destroy(gameObject);
        }
        else
        {
            self.Translate(moveDir, Space.World);
        }
    }

    float totalDamage;

    public void AttackPlayer(float damageScale)
    {
        // damageScale scales per-minion damage, e.g. 3 × 1 = 3.
        totalDamage = damageScale * damage;

        // The cross is hidden because the minion can no longer be targeted as a marked point once
        // it dives.
        stats = GMonsterCtrl.攻击;
        apCross.gameObject.SetActive(false);
        modelAni.Play(attackAni.name);
    }

    void KeepNearPosition()
    {
        // While locked, the minion is placed on the slot directly each frame instead of moving
        // toward it.
        self.position = playerTrans.position + playerTrans.right * offset.x + playerTrans.forward * offset.z + playerTrans.up * offset.y;
    }

    void OnHurt(float damage)
    {
        // The Health > 0 guard means the callback and the effect fire only once, on the hit that
        // crosses zero.
        if (Health > 0)
        {
            Health -= damage;
            if (Health <= 0)
            {
                if (callBack != null)
                    callBack();

                if(exploreEffect!=null)
                    Instantiate(exploreEffect, self.position,self.rotation);
                Destroy(gameObject);
            }
        }
    }

}
