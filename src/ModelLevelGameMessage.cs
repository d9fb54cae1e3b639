/*
 * Copies the in-game level data from a ModelLevelMessage: target descriptions, star thresholds,
 * target ids, UI mode, unit and icon names. It also has a parameterless constructor with fixed
 * values.
 */
using UnityEngine;


public class ModelLevelGameMessage
{
    public string iconSpriteName;
    public string[] targetDescriptions;
    public int[] starConditions;
    public int[] targetID;
    public UIModeType type;
    public string unit;
    public string gameRewardTweenIconSpriteName;
    public LevelType levelType;
    public ModelLevelGameMessage(ModelLevelMessage message)
    {
        // Both arrays are sized by the star condition count, and getTargetDescription is called
        // once per condition index.
        targetDescriptions = new string[message.getStarCondition().Length];
        starConditions = new int[message.getStarCondition().Length];
        iconSpriteName = message.iconSpriteName;
        for (int i = 0; i < targetDescriptions.Length; i++)
        {
            targetDescriptions[i] = message.getTargetDescription(i);
            starConditions[i] = message.getStarCondition()[i];
        }

        targetID = message.GetTargetIdArry();
        type = (UIModeType)message.UILevelType;
        unit = message.Unit;
        gameRewardTweenIconSpriteName = message.gameTweenIconSprite;
        levelType =(LevelType)message.levelType;
    }

    /// <summary>
    /// Fills three descriptions, thresholds 100/150/200, target id 31, TimeLimit and CatchNPC. unit
    /// and gameRewardTweenIconSpriteName stay null.
    /// </summary>
    public ModelLevelGameMessage()
    {
        iconSpriteName = "";
        targetDescriptions = new string[] { "第一说明", "第二说明", "第三说明" };
        starConditions = new int[] { 100, 150, 200 };
        targetID = new int[] { 31 };
        type = UIModeType.TimeLimit;
        levelType = LevelType.CatchNPC;
    }


}
