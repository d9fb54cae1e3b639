/// <summary>
/// 游戏模式
/// </summary>
public enum GameModel
{
    /// <summary>
    /// None at 0 is the default value of an unset field.
    /// </summary>
    None = 0,
    冒险模式 = 1,
    回合模式 = 2,
    经典模式 = 3,
    Boss模式 = 4,
}
