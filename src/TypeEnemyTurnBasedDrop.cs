/// <summary>
/// 敌人回合掉落枚举
/// </summary>
public enum TypeEnemyTurnBasedDrop
{
    /// <summary>
    /// Implicit values from 0; reordering changes the stored numbers.
    /// </summary>
    None,
    怒气,
    金币,
    钻石,
}
