using UnityEngine;

public enum MonsterStats
{
    /// <summary>
    /// 无 is zero, so it is the default state before any is set.
    /// </summary>
    无,
    出场,//_nise
    待机,//_staticafter
    追踪目标,//_runafter
    攻击,//_attackafter
    受伤,//_underattack
    死亡,//_dead
    回收资源,
}

public enum BossMonsterStats
{
    无,
    出场,
    待机,
    追踪目标,
    攻击,
    释放技能,
    投掷障碍,
    受伤,
    死亡,
    回收资源,
}
//automicilearm pos enum
public enum NPCAutomPos { 
    Pet,
    Role,
}

//武器位置
public enum WeaponPos {
    /// <summary>
    /// The values 1 and 2 are distinct bits and 3 equals 1 | 2, so 双手 combines both hands.
    /// </summary>
    左手=1,
    右手=2,
    双手=3,
}

//子弹来自
public enum BulletFrom {
    Hero,
    NPC,
}

// 子弹伤害类型
public enum BulletDemageType {
    爆炸,
    穿透,
}
