/// <summary>
/// 道具在跑道上的生成类型
/// </summary>
public enum PropSpawnType
{
    /// <summary>
    /// Values are positional from 0, so reordering changes what stored spawn types mean.
    /// </summary>
    Magnet,     // 磁铁
    Flyer,      // 飞行器
    Shield,     // 护盾
    PetItem,    // 小精灵提供的道具
    GrowUp,     // 成长为巨人
    DriverTiger, // 骑虎
    手枪,
    试玩手枪,
    回合制怒气,
}
