/// <summary>
/// Level kinds compared with ModelLevelMessage.levelType (an int).
/// </summary>
public class ModelLevelTpye
{
    public const int BOSS = (int)LevelType.KillBoss;
}
