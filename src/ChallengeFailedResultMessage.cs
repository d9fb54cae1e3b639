/// <summary>
/// 失败显示信息类
/// </summary>
public class ChallengeFailedResultMessage
{
    #region 成员变量
    /// <summary>
    /// Index into the level's star conditions, and always 0 for time-limit levels.
    /// </summary>
    public int starNumber;
    public int remainNeedToComplete;
    public int targetPoint;
    public string spriteName;
    public string Unit;
    public UIModeType type;
    public int gameType;
    public int time;
    #endregion

    #region 构造函数
    public ChallengeFailedResultMessage(ModelLevelMessage message, int resultNum) {
        // A time-limit level always uses star index 0, whatever the result.
        starNumber = (message.UILevelType == (int)UIModeType.TimeLimit) ? 0: message.getResultStarNum(resultNum) ;
        // The target of the chosen star minus the score reached. For example, a condition of 100
        // and a result of 70 leave 30 still needed. The value goes negative once the result passes
        // the target.
        remainNeedToComplete = message.getStarCondition()[starNumber] - resultNum;
        targetPoint = resultNum;
        spriteName = message.iconSpriteName;
        Unit = message.Unit;
        type = (UIModeType)message.UILevelType;
        gameType = message.levelType;
        time = message.getLimitTime();
    }
    #endregion

}
