/*
 * Drives the game's level map through the host harness: TestGame starts a run (FirstStart for a
 * new save, Start for a later one), FrameDriver advances frames or seconds, and taps reach UI
 * objects by hierarchy path under UIRoot. Assertions read labels, sprites and children of the map
 * panel through small helpers rooted at the object UIManager returns for it. Tests build their
 * save state before starting, by settling levels through ModelLevelManager.gameOverAndGetReward or
 * by writing the energy timer's stored keys. Dispose resets FrameDriver after every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The level map (job 7: ModelLevel_Gamelevel, NewLevel, SpecilaLevel, boss avatars) and its energy refill (job 8), from the start.
public class LevelMapTests : IDisposable
{
    /// <summary>
    /// xUnit calls this after each test; FrameDriver.Reset restarts the frame count, and
    /// Input.Reset clears pending clicks and touches with it, so a click queued in one test is not
    /// seen in the next.
    /// </summary>
    public void Dispose()
    {
        FrameDriver.Reset();
    }

    /// <summary>
    /// Looked up on every access rather than cached, so it follows whatever object UIManager holds
    /// under the map's name at the time of the read.
    /// </summary>
    static Transform Map
    {
        get { return UIManager.instance.GetPanel(ModelLevel_Gamelevel.Name).transform; }
    }

    /// <summary>
    /// The path is relative to the map panel, for example "Top/Energy/Count".
    /// </summary>
    static string Label(string path)
    {
        return Map.Find(path).GetComponent<UILabel>().text;
    }

    static string Sprite(string path)
    {
        return Map.Find(path).GetComponent<UISprite>().spriteName;
    }

    /// <summary>
    /// Only active children count: chapter 1 shows 100 nodes, chapter 2 shows 10, and the grid's
    /// hidden nodes stay in place. The order is child order, so nodes[0] is the first shown node.
    /// </summary>
    static List<NewLevel> ActiveNodes()
    {
        List<NewLevel> nodes = new List<NewLevel>();
        foreach (Transform t in Map.Find("LevelPanel/Grid"))
        {
            if (t.gameObject.activeSelf)
                nodes.Add(t.GetComponent<NewLevel>());
        }
        return nodes;
    }

    static void Tap(string path)
    {
        // Taps take full hierarchy paths, so the map's name is put between UIRoot and the relative
        // path.
        TestGame.Tap("UIRoot/" + ModelLevel_Gamelevel.Name + "/" + path);
    }

    // What the program printed while the action ran (a panel without a view is reported there).
    static string Output(Action action)
    {
        // Debug.Log writes with Console.WriteLine, so swapping Console.Out also captures the
        // program's log lines.
        TextWriter old = Console.Out;
        StringWriter writer = new StringWriter();
        Console.SetOut(writer);
        try { action(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }

    static void AssertOpens(string panel, Action action)
    {
        string output = Output(action);
        GameObject shown = UIManager.instance.GetPanel(panel);
        // Passes either when the panel is shown or when the program printed that it has no view
        // for it.
        Assert.True((shown != null && shown.activeSelf) || output.Contains("panel " + panel + " has no view"), panel + " was not opened");
    }

    // A start after the first one, with the first-entry sequence already seen.
    static void SecondStart()
    {
        TestGame.FirstStart();
        // Cleared before the second Start so the map opens without its first-entry boss show and
        // story.
        ModelLevelManager.instance.IsFirstEnterGameLevelPanel = false;
        TestGame.Start();
    }

    // The runner ends level 1 with this score; the settlement keeps the stars and opens the next level.
    static void SettleLevel1(int score)
    {
        // The settlement applies to CurLevelID, so the level is chosen first.
        ModelLevelManager.instance.CurLevelID = 1;
        ModelLevelManager.instance.gameOverAndGetReward(score);
    }

    [Fact]
    public void Start_ShowsTheChapter_ASecondRunShowsStarsAndTheNextLevelOpen()
    {
        TestGame.FirstStart();
        Assert.Equal("第1关", Label("Top/Chapter/Title"));
        List<NewLevel> nodes = ActiveNodes();
        Assert.Equal(100, nodes.Count);
        Assert.Equal(1, nodes[0].levelId);
        Assert.Equal("1", Label("LevelPanel/Grid/1/Id"));
        // Node 100 is the coming-soon node and shows that text instead of a number.
        Assert.Equal("敬请期待", Label("LevelPanel/Grid/100/Id"));
        Assert.False(Map.Find("LevelPanel/Grid/1/Stars/Star1").gameObject.activeSelf);
        Assert.Equal(ItemManager.instance.GetItem(ItemID.GOLD).Count.ToString(), Label("Top/Coin/Count"));
        Assert.Equal(ItemManager.instance.GetItem(ItemID.DIAMOND).Count.ToString(), Label("Top/Diamond/Count"));
        // A new save starts with 100 energy.
        Assert.Equal("x100", Label("Top/Energy/Count"));

        // A score of 250 gives level 1 two stars: Star2 shows the lit sprite guanqia_star1 and
        // Star3 the unlit guanqia_star2.
        SettleLevel1(250);
        // Read after the settlement, so it includes the level's gold rewards, which the coin label
        // must show after the restart.
        int gold = ItemManager.instance.GetItem(ItemID.GOLD).Count;
        ModelLevelManager.instance.IsFirstEnterGameLevelPanel = false;
        TestGame.Start();
        FrameDriver.RunSeconds(1);

        Assert.Equal(gold.ToString(), Label("Top/Coin/Count"));
        Assert.Equal("yellow_star", Sprite("LevelPanel/Grid/1/Status"));
        Assert.Equal("guanqia_star1", Sprite("LevelPanel/Grid/1/Stars/Star2"));
        Assert.Equal("guanqia_star2", Sprite("LevelPanel/Grid/1/Stars/Star3"));
        // Level 2 is the one to play: no stars yet, the trophy on it; level 3 stays locked.
        Assert.False(Map.Find("LevelPanel/Grid/2/Stars/Star1").gameObject.activeSelf);
        Assert.True(Map.Find("LevelPanel/Grid/2/NewLevelEffect(Clone)").gameObject.activeSelf);
        // blue_star marks a locked node, one past the next to play.
        Assert.Equal("blue_star", Sprite("LevelPanel/Grid/3/Status"));
        Assert.Null(Map.Find("LevelPanel/Grid/3/NewLevelEffect(Clone)"));
    }

    // Leaves the map's refill timer (encoded keys, the code's date form) and PhysicalSystem's clock as a run
    // that ended minutesAgo, gapSeconds into a recovery interval, would have stored them.
    static void LeaveEnergyTimer(double minutesAgo, int gapSeconds)
    {
        // The date is written without zero padding, for example 2 minutes past 9 as "9:2".
        DateTime t = DateTime.Now.AddMinutes(-minutesAgo);
        string time = t.Year + "-" + t.Month + "-" + t.Day + " " + t.Hour + ":" + t.Minute + ":" + t.Second;
        // The map's own timer keys and values are both passed through MD5Code.Encode.
        PlayerPrefs.SetString(MD5Code.Encode("last_physic_add_time"), MD5Code.Encode(time));
        PlayerPrefs.SetString(MD5Code.Encode("last_physic_time_gap"), MD5Code.Encode("" + gapSeconds));
        // 300 is the recovery interval in seconds (five minutes); with gapSeconds 10 the stored
        // remaining time is 290.
        PlayerUtils.Save("Physical_RemainTime", 300 - gapSeconds);
        // PhysicalSystem's clock is set as well, in ticks from ModelLevelUtil.GetNowTime, so both
        // timers agree on when the run ended.
        PlayerUtils.Save("Physical_LastChangeTime", ModelLevelUtil.GetNowTime().AddMinutes(-minutesAgo).Ticks.ToString());
    }

    static int Energy
    {
        get { return ItemManager.instance.GetItem(ItemID.ENERGY).Count; }
    }

    [Fact]
    public void EnergyRefill_OnePerFiveMinutesAway_CountdownToTheNext_StopsAtTheLimit()
    {
        SecondStart();
        // 已满 is shown while energy is at its limit and no countdown runs.
        Assert.Equal("已满", Label("Top/Energy/CountDown"));

        // Energy spent on the map starts the countdown.
        ItemManager.instance.UseItem(ItemID.ENERGY, 50);
        // One frame lets the map refresh its labels after the spend.
        FrameDriver.RunFrames(1);
        Assert.Equal("x50", Label("Top/Energy/Count"));
        // A fresh five-minute countdown, allowing up to ten seconds to pass: 04:50 to 05:00.
        Assert.Matches("^0(4:5[0-9]|5:00)$", Label("Top/Energy/CountDown"));

        // 12 minutes away with 10 s already counted: two energies, counted once, 170 s to the next.
        TestGame.NewRun();
        // Traced: 12 minutes is 720 s, plus 10 s already counted gives 730 s; two full 300 s
        // intervals add 2 energies and leave 130 s, so 170 s to the next. The range allows for
        // time passing during the run.
        LeaveEnergyTimer(12, 10);
        TestGame.Start();
        Assert.Equal(52, Energy);
        Assert.Equal("x52", Label("Top/Energy/Count"));
        string[] left = Label("Top/Energy/CountDown").Split(':');
        Assert.InRange(int.Parse(left[0]) * 60 + int.Parse(left[1]), 165, 170);

        // An hour away near the limit: filled up to it only, and the countdown stops.
        ItemManager.instance.AddItem(ItemID.ENERGY, 99 - Energy);
        TestGame.NewRun();
        LeaveEnergyTimer(60, 0);
        TestGame.Start();
        FrameDriver.RunFrames(1);
        Assert.Equal(100, Energy);
        Assert.Equal("已满", Label("Top/Energy/CountDown"));
    }

    [Fact]
    public void NodeTap_OpensTheLevelDetail_TheComingSoonNodeOnlyATip()
    {
        SecondStart();
        // Taps wait for the boss avatars' show (storyWaitTime).
        Tap("LevelPanel/Grid/3");
        Assert.Equal(0, ModelLevelManager.instance.CurLevelID);
        FrameDriver.RunSeconds(0.5f);
        Tap("LevelPanel/Grid/3");
        Assert.Equal(3, ModelLevelManager.instance.CurLevelID);
        Assert.True(UIManager.instance.GetPanel("ModelLevelShowPanel").activeSelf);
        Assert.Equal(3, UI_ModelLevelShowPanel.instance.message.id);

        UIManager.instance.HidePanel("ModelLevelShowPanel");
        // The coming-soon node only shows a tip; the current level stays 3 and the detail stays
        // closed.
        Tap("LevelPanel/Grid/100");
        Assert.Equal(3, ModelLevelManager.instance.CurLevelID);
        Assert.False(UIManager.instance.GetPanel("ModelLevelShowPanel").activeSelf);
        Assert.Equal("后续关卡敬请期待", UIManager.instance.GetPanel(UIManager.AlertTipName).GetComponentInChildren<UILabel>().text);
    }

    [Fact]
    public void BackOnTheMapAfterAClear_TheNextLevelOpens_ItsStationShows_ATapShowsItsPage()
    {
        SecondStart();
        // Station 1 is not built before level 1 is cleared.
        Assert.Null(Map.Find("LevelPanel/Specials/1"));

        // The run ends and the game goes back to the map, as GameOver does.
        SettleLevel1(300);
        // Show(false) is the call GameOver makes to return to the map.
        ModelLevel_Gamelevel.Show(false);
        FrameDriver.RunFrames(1);
        Assert.Equal("yellow_star", Sprite("LevelPanel/Grid/1/Status"));
        Assert.NotNull(Map.Find("LevelPanel/Grid/2/OpenNewEffect(Clone)"));
        // The path dots from node 1 toward the newly opened node.
        Assert.NotEmpty(Map.Find("LevelPanel/Grid/1/Dots").Cast<Transform>());
        // Station 1 opens with level 1 cleared, with its opening effect the first time only.
        Transform station = Map.Find("LevelPanel/Specials/1");
        Assert.NotNull(station.Find("SpecialOpenEffect(Clone)"));
        Assert.Equal(1, ModelLevelManager.instance.LastSpecialIndex);

        // Station 1's page is the role upgrade (PageType.upgradeRole).
        AssertOpens(PanelName.RolePropertyPanel, () => Tap("LevelPanel/Specials/1"));

        // On a later start the station shows without its opening effect.
        TestGame.Start();
        Assert.Null(Map.Find("LevelPanel/Specials/1/SpecialOpenEffect(Clone)"));
    }

    [Fact]
    public void BossMove_VisitsEachNodeOnItsWay_PlaysOnce()
    {
        SecondStart();
        // Levels 1 and 2 are cleared, so level 3 is the next to play.
        SettleLevel1(300);
        ModelLevelManager.instance.CurLevelID = 2;
        ModelLevelManager.instance.gameOverAndGetReward(330);

        // Level 3 to play: boss 1 walks from node 3 over nodes 4 and 5 to node 6.
        TestGame.Start();
        Transform boss = Map.Find("LevelPanel/Bosses/boss1");
        // Starts at 0 and keeps the smallest x seen over 60 frames; node 4 lies left of -150, so a
        // direct walk from node 3 to node 6 would not reach it.
        float minX = 0;
        for (int i = 0; i < 60; i++)
        {
            FrameDriver.RunFrames(1);
            minX = Mathf.Min(minX, boss.localPosition.x);
        }
        Assert.True(minX < -150, "node 4 was not visited");
        Assert.Equal(new Vector3(200, 245, 0), boss.localPosition);

        // Back on the map in the same run: the boss stands at node 6.
        ModelLevel_Gamelevel.Show(false);
        // A re-show in the same run places the boss at node 6 without walking again.
        FrameDriver.RunFrames(1);
        Assert.Equal(new Vector3(200, 245, 0), Map.Find("LevelPanel/Bosses/boss1").localPosition);
    }

    [Fact]
    public void LevelList_ReopenedWhileItsItemsSlideIn_EachSlideCallsBackOnce()
    {
        SecondStart();
        UIManager.instance.ShowPanel(UI_ModelLevelListPanel.Name);
        // Reopened 0.3 s in, while the items are still sliding.
        FrameDriver.RunSeconds(0.3f);
        UIManager.instance.HidePanel(UI_ModelLevelListPanel.Name);
        UIManager.instance.ShowPanel(UI_ModelLevelListPanel.Name);
        FrameDriver.RunSeconds(2);
        foreach (UI_LevelItem item in UIManager.instance.GetPanel(UI_ModelLevelListPanel.Name).GetComponentsInChildren<UI_LevelItem>())
        {
            Assert.Equal(0f, item.transform.localPosition.x);
            // Exactly one finish callback, so a reopen does not stack a second one on the same
            // tween.
            Assert.Single(item.GetComponent<TweenPosition>().onFinished);
        }
    }

    [Fact]
    public void MapButtons_ChapterPrevNext_CurrenciesAndClose()
    {
        SecondStart();
        // The next chapter is offered when the chapter's end is in view.
        Assert.False(Map.Find("Top/Chapter/NextChapter").gameObject.activeSelf);
        // Scrolls the map to level 100; two seconds let the scroll end and the next-chapter button
        // appear.
        ModelLevel_Gamelevel.self.ResetLevelShowPosition(100);
        FrameDriver.RunSeconds(2);
        Tap("Top/Chapter/NextChapter");
        Assert.Equal("第2关", Label("Top/Chapter/Title"));
        List<NewLevel> nodes = ActiveNodes();
        Assert.Equal(10, nodes.Count);
        Assert.Equal(101, nodes[0].levelId);
        Assert.Equal("110", nodes[9].levelIdLabel.text);
        Tap("Top/Chapter/PrevChapter");
        Assert.Equal("第1关", Label("Top/Chapter/Title"));
        Assert.Equal(100, ActiveNodes().Count);
        // A second PrevChapter on chapter 1 stays on chapter 1.
        Tap("Top/Chapter/PrevChapter");
        Assert.Equal("第1关", Label("Top/Chapter/Title"));

        AssertOpens(PanelNames.ShopPanel, () => Tap("Top/Coin/Add"));
        AssertOpens(PanelNames.ChargePanel, () => Tap("Top/Diamond/Add"));
        AssertOpens("ModelLeveBuyPhysicalPanel", () => Tap("Top/Energy/Add"));
        AssertOpens(ModelLevelImplementation.ActiveValuePanel, () => Tap("Buttons/Gift"));
        AssertOpens(ModelLevelImplementation.EquipGifPanel, () => Tap("Buttons/EquipGift"));
        Assert.Equal("领取", Label("OnlineReward/Time"));
        AssertOpens(OnLineRewardShopUI.Name, () => Tap("OnlineReward"));
        AssertOpens(PanelNames.MainPanel, () => Tap("Top/Close"));
        Assert.False(UIManager.instance.GetPanel(ModelLevel_Gamelevel.Name).activeSelf);
        // Leaving the map clears ActiveValueManager's first-select flag.
        Assert.False(ActiveValueManager.instance.IsFirstSelectLevel);
    }

    [Fact]
    public void FirstEntry_BossShowThenStoryThenTheFingerOnLevel1()
    {
        TestGame.FirstStart();
        Transform levelPanel = Map.Find("LevelPanel");
        Assert.True(Map.Find("Lock").gameObject.activeSelf);
        // On first entry the level panel starts far below its resting place and scrolls up during
        // the boss show.
        Assert.True(levelPanel.localPosition.y < -3000);
        Assert.Equal("boss_1", Sprite("LevelPanel/Bosses/boss1"));
        // Nothing can be left or played while it runs.
        Tap("LevelPanel/Grid/1");
        Tap("Top/Close");
        Assert.Null(UIManager.instance.GetPanel("ModelLevelShowPanel"));
        Assert.True(UIManager.instance.GetPanel(ModelLevel_Gamelevel.Name).activeSelf);

        // After 12.5 s the show has ended: the Lock is gone and the panel rests at y 105.
        FrameDriver.RunSeconds(12.5f);
        Assert.False(Map.Find("Lock").gameObject.activeSelf);
        Assert.Equal(105f, levelPanel.localPosition.y, 1);
        Assert.True(UIManager.instance.GetPanel(StoryPanel.Name).activeSelf);
        Assert.False(ModelLevelManager.instance.IsFirstEnterGameLevelPanel);
        // Taps the story's mask up to 20 times, one second apart, until the story panel closes.
        for (int i = 0; i < 20 && UIManager.instance.GetPanel(StoryPanel.Name) != null && UIManager.instance.GetPanel(StoryPanel.Name).activeSelf; i++)
        {
            TestGame.Tap("UIRoot/" + StoryPanel.Name + "/Mask");
            FrameDriver.RunSeconds(1);
        }
        // After the story a finger points at level 1.
        Assert.NotNull(Map.Find("LevelPanel/Grid/1/Finger(Clone)"));
    }
}
