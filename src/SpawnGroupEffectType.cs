/// <summary>
/// 障碍物组物体生成后的效果类型
/// </summary>
public enum SpawnGroupEffectType
{
    /// <summary>
    /// Spawning in place is 0, the default effect.
    /// </summary>
    原地生成,
    匀速下落,
    抛物线,
}
