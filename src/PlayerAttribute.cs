/*
 * Holds a player's combat numbers, copied from LTUIInterface role values when that instance
 * exists, and rolls critical hits.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerAttribute
{
    public float attackForce; //攻击力

    public float criticalRate;  //暴击率
    public float criticalDamage;//暴击伤害

    public float propTimeAdd;    //道具持续时间增加

    public float coidAdd;

    public void Init()
    {
        if (LTUIInterface.instance != null)
        {
            RolePropertyValues values = LTUIInterface.instance.GetRolePropertyValue();
            criticalRate = values.criticalRate;
            criticalDamage = values.criticalDamage;
            propTimeAdd = values.propTimeAdd;
            attackForce = values.attackForce;
        }
    }

	/// <returns>The attack damage.</returns>
	/// <param name="isCrit">是否暴击</param>
    public float GetAttackDamage(ref bool isCrit)
    {
        float damage = attackForce;
        isCrit = false;

        // The roll is 1 to 100, and criticalRate is a fraction: 0.25 crits on 1 to 25, a rate of 0
        // never crits, and 1 or more always does.
        if (UnityEngine.Random.RandomRange(1, 101) <= criticalRate * 100f)
        {
            // criticalDamage is a multiplier, so 100 attack at 1.5 gives 150.
            damage *= criticalDamage;
            isCrit = true;
        }

        return damage;
    }
}
