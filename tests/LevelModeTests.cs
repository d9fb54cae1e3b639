/*
 * Checks level mode's rules against the level config and saved prefs: target texts, alternate
 * setups, stamina cost and recovery, stars, saved progress, chapters and rewards. Every test
 * starts a new run, wipes PlayerPrefs and initializes game data, in that order, so initialization
 * sees empty prefs. StartLevelMode builds the scene objects and loads the config. Stamina tests
 * write saved state through LeaveStamina and then query PhysicalSystem. Progress tests seed the
 * "complete_message" string before the manager loads it.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Level mode's rules (003): level config, stamina, stars and rewards. Jobs 7, 11, 13.
public class LevelModeTests : IDisposable
{
    public LevelModeTests()
    {
        TestGame.NewRun();
        PlayerPrefs.DeleteAll();
        GameDataManager.Initialize();
    }

    public void Dispose()
    {
        FrameDriver.Reset();
    }

    // The scene objects the level mode needs, with the level config loaded as the start does it.
    static ModelLevelManager StartLevelMode()
    {
        new GameObject("UIBossActionManager").AddComponent<UIBossActionManager>();
        ModelLevelManager manager = new GameObject("ModelLevelManager").AddComponent<ModelLevelManager>();
        // The re-entry test calls Initialize again on the same manager to load the config a second
        // time.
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
        // Adds the difference, which can be negative. For example, with 100 held and points 10,
        // this adds -90, so AddItem is expected to accept negative amounts.
        ItemManager.instance.AddItem(ItemID.Physical_Point, points - Count(ItemID.Physical_Point));
        PlayerUtils.Save("Physical_RemainTime", remainTime);
        // The last change time is stored as a tick string of now minus secondsAgo, so recovery
        // sees that many seconds away.
        PlayerUtils.Save("Physical_LastChangeTime", DateTime.Now.AddSeconds(-secondsAgo).Ticks.ToString());
    }

    [Fact]
    public void LevelConfig_TargetTextTakesEachThreshold_PlayUsesTheAlternateSetup()
    {
        ModelLevelManager manager = StartLevelMode();
        // Level 6's three thresholds come back as text in the order 90, 60, 30 seconds.
        Assert.Equal(new[] { "90s", "60s", "30s" }, manager.getModelLevelMessage(6).getTargetsDescription());

        // Level 1 plays the setup stored under -1, unless the plain one is asked for.
        manager.CurLevelID = 1;
        Assert.Equal(LevelType.RunDistance, manager.getModelLevelGameMessage().levelType);
        Assert.Equal(LevelType.GetPickup, manager.getModelLevelGameMessage(true).levelType);
    }

    [Fact]
    public void Stamina_CostRefusedWhenShort()
    {
        ModelLevelManager manager = StartLevelMode();
        // A fresh save holds 100 stamina, so a cost of 101 is refused and leaves the count
        // unchanged.
        Assert.False(PhysicalSystem.instance.costPhysicalPoint(101));
        Assert.Equal(100, manager.getPhysicalNumber());
    }

    [Fact]
    public void Stamina_RecoversOnePointPerIntervalOfTimeAway()
    {
        // 100 s were left to the next point; 850 s away give that point and two more (300 s each).
        LeaveStamina(10, 100, 850);

        // Trace: the first 100 of the 850 s gives one point, the remaining 750 s give two more
        // (600 s), and 150 s carry over. That makes 10 + 3 = 13 points, with 300 - 150 = 150 s
        // left. The range allows for clock drift between saving and reading.
        Assert.Equal(13, PhysicalSystem.instance.getPhysicalPoint());
        int remain = PhysicalSystem.instance.getPhysicalRecoverRemainTime();
        Assert.InRange(remain, 149, 151);
        // The time away is counted once, in the next run too.
        Assert.Equal(13, PhysicalSystem.instance.getPhysicalPoint());
        TestGame.NewRun();
        Assert.Equal(13, PhysicalSystem.instance.getPhysicalPoint());
    }

    [Fact]
    public void Stamina_RecoveryStopsAtTheLimit()
    {
        // From 98, recovery caps at 100, and the remaining time resets to a full 300 s interval
        // rather than carrying any overflow.
        LeaveStamina(98, 100, 10000);

        Assert.Equal(100, PhysicalSystem.instance.getPhysicalPoint());
        Assert.Equal(300, PhysicalSystem.instance.getPhysicalRecoverRemainTime());
    }

    [Fact]
    public void Stamina_PermanentCostsNothingAndIsKept()
    {
        LeaveStamina(20, 300, 0);
        // Buying permanent stamina fills the count to 100 and is refused a second time. After
        // that, a cost of 30 still leaves 100, and the flag survives a new run.
        Assert.True(PhysicalSystem.instance.buyPermanent());
        Assert.Equal(100, Count(ItemID.Physical_Point));

        Assert.True(PhysicalSystem.instance.costPhysicalPoint(30));
        Assert.Equal(100, Count(ItemID.Physical_Point));
        Assert.False(PhysicalSystem.instance.buyPermanent());

        TestGame.NewRun();
        Assert.True(PhysicalSystem.instance.isPermanent());
    }

    [Fact]
    public void Progress_AWorseRunKeepsTheStars()
    {
        ModelLevelManager manager = StartLevelMode();
        manager.CurLevelID = 1;
        // A score of 250 on level 1 earns two stars (see the star test at the end). The later 50
        // earns none for its run, but the saved two stars stay and level 2 remains open.
        manager.gameOverAndGetReward(250);

        Assert.Equal(0, manager.gameOverAndGetReward(50).starNumber);
        Assert.Equal(2, manager.getLevelStarNumer(1));
        Assert.Equal(2, manager.getAllStarNumbers());
        Assert.Equal(2, manager.getNextChanllegeLevel());
    }

    [Fact]
    public void Progress_TheLastLevelIsSavedWithNoNextLevelToOpen()
    {
        ModelLevelManager manager = StartLevelMode();
        manager.CurLevelID = manager.getLevelNumber();
        // The assertion below expects 3 saved stars under id 110, so the last level here is 110.
        ModelLevelCompleteManager.instance.UpdateMessage(3570, 3, false, true);

        TestGame.NewRun();
        Assert.Equal(3, StartLevelMode().getLevelStarNumer(110));
    }

    [Fact]
    public void Progress_AnOlderSaveWithFewerLevelsKeepsEachLevelsStars()
    {
        // Saved when the game had two levels.
        PlayerUtils.Save("complete_message", "1,2,200,1#2,0,0,1");
        ModelLevelManager manager = StartLevelMode();
        manager.CurLevelID = 2;
        manager.gameOverAndGetReward(330);

        // Each level's progress is saved under its own id, so the next load sorts it into place.
        string saved = PlayerUtils.GetString("complete_message", "");
        // Level 2's entry is rewritten with its 3 stars and score 330. Entries for every later
        // level are appended with zeros, up to level 110.
        Assert.StartsWith("1,2,200,1#2,3,330,1#3,0,0,1#", saved);
        Assert.EndsWith("#110,0,0,0", saved);
        TestGame.NewRun();
        manager = StartLevelMode();
        // After a new run, levels 1 to 3 load with 2, 3 and 0 stars.
        Assert.Equal(new[] { 2, 3, 0 }, new[] { 1, 2, 3 }.Select(manager.getLevelStarNumer));
    }

    [Fact]
    public void Progress_TheStarsOfThisRunCountTowardsTheNextLevelsNeed()
    {
        // Levels 1 to 18 hold 28 stars; level 20 needs 30.
        string save = "";
        // Levels 1 to 10 get 2 stars each (20) and levels 11 to 18 get 1 each (8), giving 28.
        // Level 19's run at 560 must add 2 stars to reach 30.
        for (int i = 1; i <= 18; i++)
            save += i + "," + (i <= 10 ? 2 : 1) + ",0,1#";
        PlayerUtils.Save("complete_message", save + "19,0,0,1");
        ModelLevelManager manager = StartLevelMode();
        manager.CurLevelID = 19;
        manager.gameOverAndGetReward(560);

        Assert.Equal(30, manager.getAllStarNumbers());
        Assert.Equal(20, manager.getNextChanllegeLevel());
    }

    [Fact]
    public void Failure_ARunWithNoStarsIsAFailedChallenge()
    {
        ModelLevelManager manager = StartLevelMode();
        manager.CurLevelID = 1;
        // On level 1, a score of 50 earns no star and counts as a failure; 300 earns stars and
        // does not.
        Assert.True(manager.isChallegeFail(50));
        Assert.False(manager.isChallegeFail(300));
    }

    [Fact]
    public void LevelConfig_LoadedAgainOnReEntry_ChaptersHoldAHundredLevels()
    {
        ModelLevelManager manager = StartLevelMode();
        manager.Initialize();
        manager.CurLevelID = 1;
        // The config loaded a second time still gives level 1 its alternate setup.
        Assert.Equal(LevelType.RunDistance, manager.getModelLevelGameMessage().levelType);

        manager.CurLevelID = 100;
        // Levels 100 and 101 fall in chapters 1 and 2, so each chapter ends on a multiple of 100.
        Assert.Equal(1, manager.GetNowChapter());
        manager.CurLevelID = 101;
        Assert.Equal(2, manager.GetNowChapter());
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
        // The one gift grant of 50 raises both role 100's experience and the count of item 2001.
        Assert.Equal(items + 50, ItemManager.instance.GetItem(2001).Count);
    }

    [Fact]
    public void Stars_TimeLimitLevelsCountLessAsBetter()
    {
        ModelLevelManager manager = StartLevelMode();
        ModelLevelMessage boss = manager.getModelLevelMessage(6);

        // Lower times give more stars, and each threshold counts as met. Trace: 25 ≤ 30 gives 3,
        // 50 ≤ 60 gives 2, 90 ≤ 90 gives 1, and 100 gives 0.
        Assert.Equal(3, boss.getResultStarNum(25));
        Assert.Equal(2, boss.getResultStarNum(50));
        Assert.Equal(1, boss.getResultStarNum(90));
        Assert.Equal(0, boss.getResultStarNum(100));
        Assert.Equal(2, manager.getModelLevelMessage(1).getResultStarNum(250));
    }
}
