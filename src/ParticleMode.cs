/// <summary>
/// 粒子特效模式
/// </summary>
public enum ParticleMode
{
    /// <summary>
    /// Play is 0, so particles default to playing.
    /// </summary>
    Play,
    Pause,
}
