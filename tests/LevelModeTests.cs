using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

// Level mode's config and progress (003): level config, stamina, entering a level, stars and lock state. Jobs 7, 11, 13.
public class LevelModeTests : IDisposable
{
    public LevelModeTests()
    {
        FrameDriver.Reset();
        PlayerPrefs.DeleteAll();
        NewRun();
        GameDataManager.Initialize();
    }

    public void Dispose()
    {
        FrameDriver.Reset();
    }

    // A new run of the program: the plain singletons read their state from PlayerPrefs again.
    static void NewRun()
    {
        foreach (Type t in new[] { typeof(ItemManager), typeof(PhysicalSystem), typeof(ModelLevelCompleteManager), typeof(VipManager) })
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (f.FieldType == t)
                    f.SetValue(null, null);
            }
        }
    }

    // The scene objects the level mode needs, with the level config loaded as the start does it.
    static ModelLevelManager StartLevelMode()
    {
        new GameObject("UIBossActionManager").AddComponent<UIBossActionManager>();
        ModelLevelManager manager = new GameObject("ModelLevelManager").AddComponent<ModelLevelManager>();
        manager.Initialize();
        return manager;
    }

    static int Count(ItemID id)
    {
        return ItemManager.instance.GetItem(id).Count;
    }

    // Sets the saved stamina state as a run that ended secondsAgo would have left it.
    static void LeaveStamina(int points, int remainTime, double secondsAgo)
    {
        ItemManager.instance.AddItem(ItemID.Physical_Point, points - Count(ItemID.Physical_Point));
        PlayerUtils.Save("Physical_RemainTime", remainTime);
        PlayerUtils.Save("Physical_LastChangeTime", DateTime.Now.AddSeconds(-secondsAgo).Ticks.ToString());
    }

    [Fact]
    public void Config_GivesTheConfiguredLevels()
    {
        ModelLevelManager manager = StartLevelMode();

        Assert.Equal(110, manager.getLevelNumber());
        Assert.Equal(2, manager.GetBigLevelCount());
        Assert.Equal(100, manager.GetChapterLevelNumber(1));
        Assert.Equal(10, manager.GetChapterLevelNumber(2));
        Assert.Equal("Level 7", manager.getModelLevelMessage(7).description);
        Assert.Equal((int)LevelType.KillBoss, manager.getModelLevelMessage(6).levelType);
        Assert.Equal(new[] { "90s", "60s", "30s" }, manager.getModelLevelMessage(6).getTargetsDescription());

        // Level 1 plays the setup stored under -1, unless the plain one is asked for.
        manager.CurLevelID = 1;
        Assert.Equal(LevelType.RunDistance, manager.getModelLevelGameMessage().levelType);
        Assert.Equal(LevelType.GetPickup, manager.getModelLevelGameMessage(true).levelType);

        Assert.True(manager.GetSpecialMessage(7).isRandom);
        List<levelActionConfig> bosses = UIBossActionManager.instance.GetBossActions(1);
        Assert.Single(bosses);
        Assert.Equal(3, bosses[0].positionId);
        Assert.Equal(UIBossActionType.stayIn, bosses[0].acType);

        StoryManager story = new GameObject("StoryManager").AddComponent<StoryManager>();
        story.Initialize();
        StoryClass first = story.GetStory(1, 1);
        Assert.Equal(2, first.contentArry.Length);
        Assert.Equal(2, first.contentArry[0].contentArr.Length);
        Assert.Null(story.GetStory(3, 1));

        Online_Reward_Mananger online = new GameObject("OnlineReward").AddComponent<Online_Reward_Mananger>();
        Assert.Equal(4, online.rewardDatas.Count);
        Assert.True(online.GetCanGetReward());
        Assert.Equal(2, online.GetReward(0).Count);
        Assert.Equal(51, online.GertReardPrice());

        Assert.Equal(10, ModelLevelConfig.getInstance().physicAdd);
    }

    [Fact]
    public void Stamina_FullAtFirstStart_CostRefusedWhenShort()
    {
        ModelLevelManager manager = StartLevelMode();
        Assert.Equal(100, manager.getPhysicalNumber());
        Assert.Equal(100, manager.getMaxPhysicalNumber());

        Assert.True(PhysicalSystem.instance.costPhysicalPoint(5));
        Assert.Equal(95, manager.getPhysicalNumber());
        Assert.False(PhysicalSystem.instance.costPhysicalPoint(96));
        Assert.Equal(95, manager.getPhysicalNumber());
    }

    [Fact]
    public void Stamina_RecoversOnePointPerIntervalOfTimeAway()
    {
        // 100 s were left to the next point; 850 s away give that point and two more (300 s each).
        LeaveStamina(10, 100, 850);

        Assert.Equal(13, PhysicalSystem.instance.getPhysicalPoint());
        int remain = PhysicalSystem.instance.getPhysicalRecoverRemainTime();
        Assert.InRange(remain, 149, 151);
        // The time away is counted once.
        Assert.Equal(13, PhysicalSystem.instance.getPhysicalPoint());
    }

    [Fact]
    public void Stamina_RecoveryStopsAtTheLimit()
    {
        LeaveStamina(98, 100, 10000);

        Assert.Equal(100, PhysicalSystem.instance.getPhysicalPoint());
        Assert.Equal(300, PhysicalSystem.instance.getPhysicalRecoverRemainTime());
    }

    [Fact]
    public void Stamina_PermanentCostsNothingAndIsKept()
    {
        LeaveStamina(20, 300, 0);
        Assert.True(PhysicalSystem.instance.buyPermanent());
        Assert.Equal(100, Count(ItemID.Physical_Point));

        Assert.True(PhysicalSystem.instance.costPhysicalPoint(30));
        Assert.Equal(100, Count(ItemID.Physical_Point));
        Assert.False(PhysicalSystem.instance.buyPermanent());

        NewRun();
        Assert.True(PhysicalSystem.instance.isPermanent());
    }

    [Fact]
    public void EnterGame_RefusesALevelPastTheNextOne()
    {
        ModelLevelManager manager = StartLevelMode();

        manager.CurLevelID = 2;
        Assert.Equal(EnterGameResult.Last_Level_Not_Complete, manager.enterGame());
        Assert.Equal(100, manager.getPhysicalNumber());

        manager.CurLevelID = 1;
        Assert.Equal(EnterGameResult.Success, manager.enterGame());
        Assert.Equal(95, manager.getPhysicalNumber());
        Assert.Equal(1, GameDataManager.getVali(G_DataType.ModelLevel));
    }

    [Fact]
    public void Progress_StarsAndLockFollowResults()
    {
        ModelLevelManager manager = StartLevelMode();
        List<ModelLevelSimpleMessage> levels = manager.getAllLevelMessage();
        Assert.Equal(4, levels.Count);
        Assert.True(levels[0].isOpen);
        Assert.False(levels[1].isOpen);
        Assert.Empty(manager.GetSpecialLevels(1));

        // First clear with 2 stars (thresholds 100/200/300): completion reward, gift package, next level open.
        int gold = Count(ItemID.GOLD);
        int diamond = Count(ItemID.DIAMOND);
        manager.CurLevelID = 1;
        GameOverMessage result = manager.gameOverAndGetReward(250);
        Assert.Equal(2, result.starNumber);
        Assert.Equal(gold + 50 + 500, Count(ItemID.GOLD));
        Assert.Equal(diamond + 10, Count(ItemID.DIAMOND));
        Assert.Equal(2, manager.getLevelStarNumer(1));
        Assert.Equal(2, manager.getNextChanllegeLevel());
        Assert.Equal(1, Count(ItemID.LEVEL_OPEN));
        Assert.True(manager.getAllLevelMessage()[1].isOpen);
        Assert.Single(manager.GetSpecialLevels(1));

        // A failed run keeps the stars; a better one raises them without the gift package.
        manager.gameOverAndGetReward(50);
        Assert.Equal(2, manager.getLevelStarNumer(1));
        gold = Count(ItemID.GOLD);
        manager.gameOverAndGetReward(300);
        Assert.Equal(3, manager.getLevelStarNumer(1));
        Assert.Equal(gold + 50, Count(ItemID.GOLD));
        Assert.Equal(3, manager.getAllStarNumbers());

        // The next run remembers it.
        FrameDriver.Reset();
        NewRun();
        manager = StartLevelMode();
        Assert.Equal(3, manager.getLevelStarNumer(1));
        Assert.Equal(2, manager.getNextChanllegeLevel());
        Assert.Equal(0, manager.getLevelStarNumer(2));
    }

    [Fact]
    public void Rewards_RoleExperienceItemAlsoRaisesTheRolesExperience()
    {
        ModelLevelManager manager = StartLevelMode();
        GameDataManager.setVal(G_DataType.Role, 100);
        int experience = RolePropertyManager.instance.GetRoleProperty(100).Experience;
        int items = ItemManager.instance.GetItem(2001).Count;

        // Level 3's gift package holds 50 of item 2001.
        manager.CurLevelID = 3;
        manager.gameOverAndGetReward(120);

        Assert.Equal(experience + 50, RolePropertyManager.instance.GetRoleProperty(100).Experience);
        Assert.Equal(items + 50, ItemManager.instance.GetItem(2001).Count);
    }

    [Fact]
    public void Stars_TimeLimitLevelsCountLessAsBetter()
    {
        ModelLevelManager manager = StartLevelMode();
        ModelLevelMessage boss = manager.getModelLevelMessage(6);

        Assert.Equal(3, boss.getResultStarNum(25));
        Assert.Equal(2, boss.getResultStarNum(50));
        Assert.Equal(1, boss.getResultStarNum(90));
        Assert.Equal(0, boss.getResultStarNum(100));
        Assert.Equal(2, manager.getModelLevelMessage(1).getResultStarNum(250));
    }
}
