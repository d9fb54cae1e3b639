using System;
using UnityEngine;
using Xunit;

// Playing a level from its detail screen (003): level detail, the in-level overlay driven by the runner's bridge calls,
// the result and failed screens and the offers on them. Jobs 9, 10, 11, 12, 17.
public class LevelPlayTests : IDisposable
{
    public LevelPlayTests()
    {
        PaymentSdk.answerPaid = false;
        // A start after the first one: the map's first-entry show and level 1's opening story were seen.
        TestGame.FirstStart();
        ModelLevelManager.instance.IsFirstEnterGameLevelPanel = false;
        StoryManager.instance.LastStoryBeginLevel = 1;
        TestGame.Start();
    }

    public void Dispose()
    {
        PaymentSdk.answerPaid = false;
        FrameDriver.Reset();
        Time.timeScale = 1;
    }

    static ModelLevelManager Manager
    {
        get { return ModelLevelManager.instance; }
    }

    // A tap on the level's node of the map (taps wait for the map's boss avatars to show).
    static void OpenDetail(int level)
    {
        FrameDriver.RunSeconds(0.5f);
        TestGame.Tap("UIRoot/Game_LevelPanel/LevelPanel/Grid/" + level);
    }

    // Detail -> Enter, then the overlay's goal intro plays out.
    static void Play(int level)
    {
        OpenDetail(level);
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/EnterButton");
        FrameDriver.RunSeconds(3f);
    }

    static GameObject Obj(string path)
    {
        return GameObject.Find("UIRoot/" + path);
    }

    static string Text(string path)
    {
        return Obj(path).GetComponent<UILabel>().text;
    }

    static string Sprite(string path)
    {
        return Obj(path).GetComponent<UISprite>().spriteName;
    }

    static bool Shown(string panel)
    {
        GameObject go = UIManager.instance.GetPanel(panel);
        return go != null && go.activeSelf;
    }

    static int Count(ItemID id)
    {
        return ItemManager.instance.GetItem(id).Count;
    }

    [Fact]
    public void Detail_ShowsTheConfiguredLevel()
    {
        OpenDetail(1);

        Assert.Equal("Level 1", Text("ModelLevelShowPanel/Window/Name"));
        Assert.Equal("收集赛", Text("ModelLevelShowPanel/Window/Type"));
        Assert.Equal("Collect 100 pickups", Text("ModelLevelShowPanel/Window/Target"));
        Assert.Equal("guanqia_star2", Sprite("ModelLevelShowPanel/Window/Stars/Star1"));
        Assert.Equal("200金币 ", Text("ModelLevelShowPanel/Window/StarRewards/Reward2/RewardList"));
        Assert.Null(Obj("ModelLevelShowPanel/Window/StarRewards/Reward2/IsGet"));
        Assert.Equal("VIP1", Text("ModelLevelShowPanel/Window/Vip/Name"));
        Assert.Equal("X100", Obj("ModelLevelShowPanel/Window/Vip/Grid").transform.GetChild(0).Find("Number").GetComponent<UILabel>().text);
        Transform drops = Obj("ModelLevelShowPanel/Window/Drops/Grid").transform;
        Assert.Equal(new[] { "gold", "exp" }, new[] { drops.GetChild(0).GetComponent<UISprite>().spriteName, drops.GetChild(1).GetComponent<UISprite>().spriteName });
        // The level's offer takes the information block's place.
        Assert.Null(Obj("ModelLevelShowPanel/Information"));
        Assert.NotNull(Obj("ModelLevelShowPanel/Offer/CardPos/PushCardPrefab(Clone)"));
        Assert.Equal("领取", Text("ModelLevelShowPanel/Offer/BuyButton/Label"));
    }

    [Fact]
    public void Enter_ChargesStaminaAndOpensTheOverlay_ALevelPastTheNextIsRefused()
    {
        OpenDetail(2);
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/EnterButton");
        Assert.Equal("上一关尚未通过，无法进入游戏！", Text("AlertTipPanel/Label"));
        Assert.Equal(100, Manager.getPhysicalNumber());
        Assert.True(Shown("ModelLevelShowPanel"));

        // Too little stamina: refused with its toast, nothing charged.
        ItemManager.instance.AddItem(ItemID.Physical_Point, 3 - Manager.getPhysicalNumber());
        OpenDetail(1);
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/EnterButton");
        Assert.Equal("体力不足，无法进入关卡！", Text("AlertTipPanel/Label"));
        Assert.Equal(3, Manager.getPhysicalNumber());
        ItemManager.instance.AddItem(ItemID.Physical_Point, 97);

        Play(1);

        Assert.Equal(95, Manager.getPhysicalNumber());
        Assert.Equal(1, GameDataManager.getVali(G_DataType.ModelLevel));
        Assert.False(Shown("ModelLevelShowPanel"));
        Assert.False(Shown("Game_LevelPanel"));
        Assert.True(Shown("ModelLevelGamePanel"));
        // Level 1 plays its alternate setup: a run to 100 m; after the intro the score group is up.
        Assert.Equal("Run 100 m", Obj("ModelLevelGamePanel/Intro").transform.Find("Des").GetComponent<UILabel>().text);
        Assert.NotNull(Obj("ModelLevelGamePanel/NonTime/Stars"));
        Assert.Null(Obj("ModelLevelGamePanel/Time"));
    }

    [Fact]
    public void Overlay_BossLevelShowsTimeAndBlood_CloseLeavesTheLevel()
    {
        // Levels 1-5 cleared by earlier runs, level 6's opening story seen.
        for (int level = 1; level <= 5; level++)
        {
            Manager.CurLevelID = level;
            Manager.gameOverAndGetReward(1000);
        }
        StoryManager.instance.LastStoryBeginLevel = 6;
        Play(6);
        Assert.NotNull(Obj("ModelLevelGamePanel/Time/Boss"));
        Assert.Null(Obj("ModelLevelGamePanel/NonTime"));

        // 12.5 s into a level whose first star needs 90 s and whose limit is 120 s; the boss has 40 of 100 left.
        Manager.UpdateGameUI(12.5f);
        Manager.UpdateBossBlood(40, 100);
        FrameDriver.RunSeconds(2f);
        Assert.Equal("1分17秒50", Text("ModelLevelGamePanel/Time/Label"));
        Assert.Equal(1 - 12.5f / 120, Obj("ModelLevelGamePanel/Time/Slider").GetComponent<UISlider>().value, 3);
        Assert.Equal("40/100", Text("ModelLevelGamePanel/Time/Boss/Blood"));
        Assert.Equal(0.4f, Obj("ModelLevelGamePanel/Time/Boss/BloodSlider").GetComponent<UISlider>().value, 2);

        // The boss killed (its bar drains faster), the level left; the next run's bar drains at its own pace again.
        Manager.UpdateBossBlood(0, 100);
        TestGame.Tap("UIRoot/ModelLevelGamePanel/CloseButton");
        Assert.False(Shown("ModelLevelGamePanel"));
        Assert.True(Shown("Game_LevelPanel"));
        Play(6);
        Manager.UpdateBossBlood(40, 100);
        FrameDriver.RunFrames(3);
        Assert.Equal(0.4f + 0.6f * (float)Math.Pow(1 - 5f / 30, 3), Obj("ModelLevelGamePanel/Time/Boss/BloodSlider").GetComponent<UISlider>().value, 3);
    }

    [Fact]
    public void Finish_TwoStars_GrantsTheRewardsOnce_OpensTheNextLevel_ShowsTwoStars_TheNextRunStartsEmpty()
    {
        int gold = Count(ItemID.GOLD);
        int diamond = Count(ItemID.DIAMOND);
        Play(1);

        // The runner reports as it goes; each report lights at most one star.
        Manager.UpdateGameUI(150);
        Manager.UpdateGameUI(250);
        FrameDriver.RunSeconds(1f);
        Assert.Equal("250m", Text("ModelLevelGamePanel/Score"));
        Assert.Equal("yx_xiaoxingxing", Sprite("ModelLevelGamePanel/NonTime/Stars/Star2"));
        Assert.Equal("yx_kongxingdi1", Sprite("ModelLevelGamePanel/NonTime/Stars/Star3"));

        Manager.GameFinish(250);
        FrameDriver.RunSeconds(3f);
        Assert.True(Shown("ModelLevelResultPanel"));
        Assert.Equal(Vector3.one, Obj("ModelLevelResultPanel/Stars/Star2").transform.localScale);
        Assert.Equal(Vector3.zero, Obj("ModelLevelResultPanel/Stars/Star3").transform.localScale);
        Assert.NotNull(Obj("ModelLevelResultPanel/StarRewards/Reward2/IsGet"));
        Assert.Null(Obj("ModelLevelResultPanel/StarRewards/Reward3/IsGet"));
        Assert.Equal("X50", Text("ModelLevelResultPanel/Rewards/Grid/ModelLevelUI_RewardItem(Clone)/Number"));
        // Completion 50, first-clear gift 500 and 10, star tiers 1 and 2: 100 and 200.
        Assert.Equal(gold + 50 + 500 + 100 + 200, Count(ItemID.GOLD));
        Assert.Equal(diamond + 10, Count(ItemID.DIAMOND));
        Assert.Equal(2, Manager.getNextChanllegeLevel());

        TestGame.Tap("UIRoot/ModelLevelResultPanel/ContinueButton");
        Assert.False(Shown("ModelLevelResultPanel"));
        Assert.False(Shown("ModelLevelGamePanel"));
        Assert.True(Shown("Game_LevelPanel"));
        Assert.Equal(gold + 850, Count(ItemID.GOLD));
        // The map shows the level's two stars.
        Assert.Equal("guanqia_star1", Sprite("Game_LevelPanel/LevelPanel/Grid/1/Stars/Star2"));
        Assert.Equal("guanqia_star2", Sprite("Game_LevelPanel/LevelPanel/Grid/1/Stars/Star3"));

        // The next run starts with an empty star bar (hidden until the runner's first report).
        Play(1);
        Assert.Null(Obj("ModelLevelGamePanel/NonTime/StarSlider"));
    }

    [Fact]
    public void StarRewardTier_IsClaimedOnce_TheStarsPopInEachTime()
    {
        Play(1);
        Manager.GameFinish(250);
        FrameDriver.RunSeconds(3f);
        TestGame.Tap("UIRoot/ModelLevelResultPanel/ContinueButton");

        // Three stars the second time: only tier 3 (5 diamonds) is new; the completion reward is 50 gold.
        int gold = Count(ItemID.GOLD);
        int diamond = Count(ItemID.DIAMOND);
        Play(1);
        Manager.GameFinish(300);
        // Shown a second time, the stars pop in again from their large start.
        FrameDriver.RunFrames(3);
        Assert.True(Obj("ModelLevelResultPanel/Stars/Star1").transform.localScale.x > 1.5f);
        FrameDriver.RunSeconds(3f);
        Assert.NotNull(Obj("ModelLevelResultPanel/StarRewards/Reward3/IsGet"));
        Assert.Equal(gold + 50, Count(ItemID.GOLD));
        Assert.Equal(diamond + 5, Count(ItemID.DIAMOND));
        TestGame.Tap("UIRoot/ModelLevelResultPanel/ContinueButton");

        Play(1);
        Manager.GameFinish(300);
        FrameDriver.RunSeconds(3f);
        Assert.Equal(diamond + 5, Count(ItemID.DIAMOND));
    }

    [Fact]
    public void Dead_ShowsTheFailedScreen_RetryChargesAgain_BackShowsTheLossWithAMoneyOfferRefusedUnpaid()
    {
        Play(1);
        Manager.UpdateGameUI(50);
        Manager.GameDead(50);
        FrameDriver.RunFrames(1);
        Assert.True(Shown("ModelLevelChanllegeFailedPanel"));
        Assert.Equal("Collect 100 pickups", Text("ModelLevelChanllegeFailedPanel/Target/Label"));

        // Play again: a new entry, the overlay starts over.
        TestGame.Tap("UIRoot/ModelLevelChanllegeFailedPanel/ContinueButton");
        FrameDriver.RunSeconds(3f);
        Assert.False(Shown("ModelLevelChanllegeFailedPanel"));
        Assert.Equal(90, Manager.getPhysicalNumber());
        Assert.Equal("0/1", Text("ModelLevelGamePanel/Score"));

        // Back: the level ends with no star and the loss shows the role upgrade offer, 12 yuan.
        Manager.GameDead(50);
        TestGame.Tap("UIRoot/ModelLevelChanllegeFailedPanel/BackButton");
        FrameDriver.RunSeconds(1f);
        Assert.True(Shown("ModelLevelResultPanel"));
        Assert.NotNull(Obj("ModelLevelResultPanel/Title/Lose"));
        Assert.Equal(0, Manager.getLevelStarNumer(1));
        Assert.Equal("12元", Text("ModelLevelResultPanel/Offer/Price/Num"));

        TestGame.Tap("UIRoot/ModelLevelResultPanel/Offer/BuyButton");
        Assert.Equal(1, ItemManager.instance.GetItem(100).Level);
        Assert.NotNull(Obj("ModelLevelResultPanel/Offer/BuyButton"));
    }

    [Fact]
    public void DetailOffer_LevelDifficultyBoughtWithDiamonds_RefusedWhenShortAndUnpaid()
    {
        Manager.CurLevelID = 1;
        Manager.gameOverAndGetReward(300);
        ItemManager.instance.UseItem(ItemID.DIAMOND, Count(ItemID.DIAMOND) - 10);
        OpenDetail(2);

        // 20 diamonds needed, 10 held: the missing diamonds go to billing, which answers unpaid.
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Offer/BuyButton");
        Assert.Equal(10, Count(ItemID.DIAMOND));
        Assert.False(Manager.IsCurLevelDegreeBuyed(2));

        ItemManager.instance.AddItem(ItemID.DIAMOND, 50);
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Offer/BuyButton");
        Assert.Equal(40, Count(ItemID.DIAMOND));
        Assert.Equal(1, Manager.GetCurLevelDegree());
        Assert.Null(Obj("ModelLevelShowPanel/Offer/BuyButton"));
        Assert.NotNull(Obj("ModelLevelShowPanel/Offer/CardPos/PushCardPrefab(Clone)/Got"));

        // Bought: the level's detail offers it no more.
        UIManager.instance.HidePanel("ModelLevelShowPanel");
        OpenDetail(2);
        Assert.NotNull(Obj("ModelLevelShowPanel/Information"));
        Assert.Null(Obj("ModelLevelShowPanel/Offer"));
    }

    [Fact]
    public void NextLevel_OpensOnlyWhenTheStarsBeforeThisRunMeetItsNeed()
    {
        // Level 20 needs 30 stars in all; levels 1-19 with one star each give 19.
        for (int level = 1; level <= 19; level++)
        {
            Manager.CurLevelID = level;
            Manager.gameOverAndGetReward(Manager.getModelLevelMessage(level).getStarCondition()[0]);
        }
        Assert.Equal(19, Manager.getNextChanllegeLevel());

        // Three stars on level 19 make 21, but the stars held before the run (19) count.
        Manager.gameOverAndGetReward(Manager.getModelLevelMessage(19).getStarCondition()[2]);
        Assert.Equal(19, Manager.getNextChanllegeLevel());

        for (int level = 1; level <= 5; level++)
        {
            Manager.CurLevelID = level;
            Manager.gameOverAndGetReward(Manager.getModelLevelMessage(level).getStarCondition()[2]);
        }
        // 31 stars held before this run.
        Manager.CurLevelID = 19;
        Manager.gameOverAndGetReward(Manager.getModelLevelMessage(19).getStarCondition()[0]);
        Assert.Equal(20, Manager.getNextChanllegeLevel());
    }
}
