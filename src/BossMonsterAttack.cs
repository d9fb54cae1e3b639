/*
 * Handles a boss monster's attacks through UpdateAttack. A timer grows by shootRate per second and
 * fires an attack each time it passes 1, then drops by 1. Melee attacks trigger an animation and
 * apply damage once the Attack-tagged state passes attackFrame. Ranged attacks spawn a bullet
 * aimed at the player.
 */
using UnityEngine;

public class BossMonsterAttack : MonoBehaviour {
    public float shootRate=1;
    public float damage=1;
    public float attackFrame = 0.3f;

    public Animation monsterAnim;
    public Animator bossAnimator;
    public AnimationClip attackAnim;
    public AnimationClip idleAnim;
    float shootCD =1;
    public GameObject bulletPrefab;
    public GameObject fireParticle;

    public MonsterAttakType attackType;
    float shootTimer=0;
    public float fireDistance;
    bool startAttack = false;
    Transform playerTrans;
    BossMonsterControl monsterCtrl;
    Transform self;

    void Awake()
    {
        self = transform;
    }

    void OnEnable()
    {
        // Starting at 1 means the first update already passes the threshold, so the first attack
        // is immediate.
        shootTimer = 1;
        monsterCtrl = GetComponent<BossMonsterControl>();
	}

    public void UpdateAttack()
    {
        switch (attackType)
        {
            case MonsterAttakType.近战:

                // Example: shootRate 2 gives an attack every 0.5 s. Subtracting 1 keeps the
                // leftover time.
                shootTimer += Time.deltaTime * shootRate;
                if (shootTimer > 1)
                {
                    if (monsterCtrl.InAttackArea())
                    {
                        startAttack = true;
                        PlayAttackAnim();
                        shootTimer-=1;
                    }
                    else
                    {
                        // If the monster is out of its attack area when the timer fires, it is
                        // handed to MonsterManager for removal instead of attacking.
                        RecycleMonster();
                    }
                }

                AnimatorStateInfo state =  bossAnimator.GetCurrentAnimatorStateInfo(0);

                // startAttack makes the damage land once per swing, at the point in normalized
                // time set by attackFrame.
                if (startAttack && state.IsTag("Attack") && state.normalizedTime > attackFrame)
                {
                    startAttack = false;
                    //伤害
                    if (damage > 0)
                    {
                        DoAttack();
                    }
                }
                break;
            case MonsterAttakType.远程:
                shootTimer += Time.deltaTime * shootRate;
                
                if (shootTimer > 1)
                {

                    CreateBullet();
                    shootTimer-=1;
                }
                break;
        }

    }

    void CreateBullet()
    {
        if (fireParticle != null)
        {
            GameObject fire = Instantiate(fireParticle, self.position, self.rotation);
            fire.transform.parent = transform;
            // The muzzle particle follows the monster and is removed after 0.3 s.
            Destroy(fire, 0.3f);
        }
        if (playerTrans == null)
            playerTrans = PlayerControl.Instance.transform;
        // The bullet is rotated to face the player's position at the moment it spawns.
        Instantiate(bulletPrefab, self.position, Quaternion.LookRotation(playerTrans.position - self.position));
    }


    void PlayAttackAnim()
    {
        bossAnimator.SetTrigger("AttackAnimTrigger");
    }

    void DoAttack()
    {
        if (monsterCtrl.targetTrans == PlayerControl.Instance.trans)
        {
            // An active shield blocks the hit completely.
            if (PlayerControl.Instance.attackCtrl.isShield)
                return;
            //可能是防御塔
            DefenseTowerCtrl dt = PlayerControl.Instance.attackCtrl.defenseTowerCtrl;
            // An active defense tower takes the damage in the player's place.
            if (dt != null && dt.IsActive)
            {
                dt.OnHurt(damage);
            }
            else
            {
                GameEventDispatcher.dispatcherEvent(this, new CharacterGetHurtEvent(damage, true));  
            }
        }
        else
            monsterCtrl.targetTrans.SendMessage("OnHurt", damage, SendMessageOptions.DontRequireReceiver);
    }

    void RecycleMonster()
    {
        MonsterManager.Instance.RemoveMonsterOutGround(self);
    }
}
