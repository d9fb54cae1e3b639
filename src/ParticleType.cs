/// <summary>
/// 粒子类型
/// </summary>
public enum ParticleType
{
    /// <summary>
    /// Zero means no particle trigger.
    /// </summary>
    无,
    距离触发,
    碰撞触发,
}
