/// <summary>
/// 会发出声音的敌人的接口
/// </summary>
public interface IEnemySound
{
    /// <summary>
    /// 播放受伤音效
    /// </summary>
    void PlayHurtSound(int soundId);
    /// <summary>
    /// 播放死亡的音效
    /// </summary>
    void PlayDeadSound(int soundId);
}
