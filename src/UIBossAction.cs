/*
 * Holds one boss's per-level action entries and decides which entry a level should show, and with
 * which animation type. GetLvelConfig weighs the nearest earlier entry, the exact entry and the
 * nearest later entry. Move and destroy animations play once each, remembered per boss and level
 * in saved player values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ui的动作完成顺序
/// </summary>
public class UIBossAction
{
    //boss的id
    public int boosId;

    //精灵名字
    public string spriteName;

    //1,2,3,
    public string actionsId;

    //某个boss的所有动作
    public List<levelActionConfig> actions = new List<levelActionConfig>();

    //获取动画配置
    public levelActionConfig GetLvelConfig(int levelId)
    {
        // These hold the nearest entry below the level, the exact entry and the nearest entry
        // above. With entries at levels 1, 3 and 5, level 4 gives 1, none and 5.
        levelActionConfig oldLc = null;
        levelActionConfig newLc = null;
        levelActionConfig curLc = null;
        for (int i = 0; i < actions.Count; i++)
        {
            if (actions[i].levelId < levelId)
            {
                if (oldLc == null)
                {
                    oldLc = actions[i];
                }
                else
                {
                    if (oldLc.levelId < actions[i].levelId)
                    {
                        oldLc = actions[i];
                    }
                }
            }
            else if (actions[i].levelId == levelId)
            {
                // If several entries share the level, the last one is kept.
                curLc = actions[i];
            }
            else
            {
                if (newLc == null)
                {
                    newLc = actions[i];
                }
                else
                {
                    if (newLc.levelId > actions[i].levelId)
                    {
                        newLc = actions[i];
                    }
                }
            }
        }


        if (curLc == null)
        {
            if (newLc == null)
            {
                // Past the last entry, the boss leaves only on the next level and only once. With
                // a last entry at 5, level 6 returns destroy the first time and null afterwards,
                // and level 7 always returns null.
                if (oldLc != null && oldLc.levelId == levelId - 1)
                {
                    if (!IsBossAniPlay(boosId, levelId))
                    {
                        oldLc.acType = UIBossActionType.destroy;
                        SetIsBossAniPlay(boosId, levelId);
                        return oldLc;
                    }
                }
            }
            else
            {
                // Between entries the boss stays where its earlier entry put it.
                if (oldLc != null)
                {
                    oldLc.acType = UIBossActionType.stayIn;
                    return oldLc;
                }
            }
        }
        else
        {
            if (oldLc == null)
            {
                curLc.acType = UIBossActionType.stayIn;
                return curLc;
            }
            else
            {
                // The first visit moves the earlier entry to this level's position, for example
                // from level 1's spot to level 3's. Later visits just show this entry in place.
                if (!IsBossAniPlay(boosId, levelId))
                {
                    oldLc.acType = UIBossActionType.move;
                    oldLc.targetId = curLc.positionId;
                    SetIsBossAniPlay(boosId, levelId);
                    return oldLc;
                }
                else
                {
                    curLc.acType = UIBossActionType.stayIn;
                    return curLc;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// 记录boss动画
    /// </summary>
    public void SetIsBossAniPlay(int boosId, int levelId)
    {
        // The ids are kept apart by "_", so boss 1 on level 23 and boss 12 on level 3 keep their own keys.
        PlayerUtils.Save("IsSetIsBossAniPlay" + boosId + "_" + levelId, 1);
    }

    /// <summary>
    /// 记录boss动画
    /// </summary>
    public bool IsBossAniPlay(int boosId, int levelId)
    {
        // Unset keys read as 0, so nothing counts as played until SetIsBossAniPlay runs.
        return PlayerUtils.GetInt("IsSetIsBossAniPlay" + boosId + "_" + levelId, 0) == 1;
    }
}

/// <summary>
/// boss关卡动画配置
/// </summary>
public class levelActionConfig
{
    //第几个动作；
    public int actionId;
    //boss出现在哪一关
    public int levelId;
    //boss出现的位置
    public int positionId;

    /// <summary>
    /// boss的Id
    /// </summary>
    [System.NonSerialized]
    public int boosId;

    //动画类型
    public UIBossActionType acType;

    //动画的目标位置
    public int targetId;

    /// <summary>
    /// 精灵的名字
    /// </summary>
    public string spriteName;

}
