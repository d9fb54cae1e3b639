/*
 * Builds the end-of-level display data from a ModelLevelMessage, the earned star count, the VIP
 * level and the best star count. It copies the targets, the icon and the rewards, and resolves the
 * VIP reward and name.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameOverMessage
{
    public int starNumber;
    public int vipLevel;
    public int bestStarNum;
    public  string[] starTarget;
    public List<Item> rewardItems;
    public List<Item>[] Star_Reward;
    public List<Item> VIP_Reward;
    public string showLevelName;
    public string target;
    public string iconSprite;
    public LevelType levelType;
    public ModelLevelMessage Full_Message;
    public GameOverMessage(ModelLevelMessage message,int starNum,int vipLevel,int bestStarNum)
    {
        // A VIP level of 0 becomes 1 here, so the stored level, the VIP reward lookup and the VIP
        // name all use level 1.
        if (vipLevel == 0) vipLevel++;
        starNumber = starNum;
        this.vipLevel = vipLevel;
        this.bestStarNum = bestStarNum;
        
        starTarget = message.getTargetsDescription();
        target = message.getTargetDescription(0);
        iconSprite = message.iconSpriteName;
        rewardItems = message.getLevelCompleteReward();
        Star_Reward = message.getStarReward();

        VIP_Reward = message.getVIPRewardByVIPLevel(vipLevel);

        Full_Message = message;
        showLevelName = VipManager.instance.getVIPNameByLevel(vipLevel);
        levelType = (LevelType)message.levelType;
    }
}
