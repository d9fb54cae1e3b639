/*
 * Drives whole UI panels through UIManager and simulated taps: the guess big-or-small panel, the
 * mission map intro, and also the backpack service and a few small components. OpenPanel resets
 * FrameDriver and builds a new UIManager each time, but ItemManager counts, PlayerPrefs keys and
 * the shared config lists persist between tests. That is why each guess test sets its counts with
 * SetCount, OpenGuess deletes the saved guess keys, and tests that edit shared data restore it in
 * finally. Results that follow a tap are asserted at once, while anything animated is asserted
 * only after RunFrames or RunSeconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// 007: the guess big-or-small screen, the mission map intro, the backpack service, the small behaviours.
public class Part007Tests
{
    /// <summary>
    /// Item ids checked by these tests: Gold pays for each guess, Diamond pays for refreshing a
    /// card and for continuing after a loss.
    /// </summary>
    const int Gold = 20, Diamond = 21;

    static GameObject OpenPanel(string name)
    {
        FrameDriver.Reset();
        new GameObject("UIRoot").AddComponent<UIManager>();
        // The panel is shown on a fresh UIManager, and one frame is run so its start-up code has
        // executed before the test reads it.
        UIManager.instance.ShowPanel(name);
        FrameDriver.RunFrames(1);
        return UIManager.instance.GetPanel(name);
    }

    // What the EventSystem does on a tap: every click handler on the object, in component order.
    static void Tap(GameObject panel, string path)
    {
        // Find returns null for a wrong path, so a typo fails the test with a
        // NullReferenceException instead of tapping nothing.
        foreach (IPointerClickHandler h in panel.transform.Find(path).GetComponents<IPointerClickHandler>())
            h.OnPointerClick(new PointerEventData(EventSystem.current));
    }

    static void SetCount(int id, int count)
    {
        // Adds the difference between the wanted and the current count; lowering passes a negative
        // amount. For example, going from 1000 to 50 adds -950.
        ItemManager.instance.AddItem(id, count - ItemManager.instance.GetItem(id).Count);
    }

    static int CountOf(int id)
    {
        return ItemManager.instance.GetItem(id).Count;
    }

    static bool Active(GameObject panel, string path)
    {
        return panel.transform.Find(path).gameObject.activeInHierarchy;
    }

    static string TextOf(GameObject panel, string path)
    {
        return panel.transform.Find(path).GetComponent<Text>().text;
    }

    // Card 1 of the guess config (5 stars, 100 gold a guess, stars kept); chances 99 always win, -1 never.
    static GameObject OpenGuess(string chances)
    {
        UIGuessManager mgr = UIGuessManager.SharedUIGuessManager();
        // These keys hold per-card guess progress: for example, "GuessManager.1" holds card 1's
        // stars and "GuessManager.1.0" its pending loss. Deleting them keeps an earlier test's
        // stars or loss out of this one.
        foreach (string key in new[] { "GuessCompetitionVersion.1", "GuessManager.1", "GuessManager.1.0", "GuessManager.1.1", "GuessManager.3" })
            PlayerPrefs.DeleteKey(key);
        // The chances string is set before init(1) so the card is read with it; each
        // comma-separated entry is one guess, and its count sets the number of stars.
        mgr.guessConfigList[1].chances = chances;
        mgr.init(1);
        GameObject panel = OpenPanel(UIGuessMainPanel.Name);
        FrameDriver.RunSeconds(0.5f);   // the marquee's opening run
        return panel;
    }

    static int YellowStars(GameObject panel)
    {
        int n = 0;
        // Counts the stars whose YellowFiveStar child is active in its own right, whatever the
        // state of the board above it.
        foreach (Transform star in panel.transform.Find("Board/FiveStars"))
            if (star.Find("YellowFiveStar").gameObject.activeSelf) n++;
        return n;
    }

    [Fact]
    public void Guess_RightGuessLightsAStarAndChargesTheToken()
    {
        SetCount(Gold, 1000);
        GameObject panel = OpenGuess("99,99,99,99,99");
        Assert.Equal(5, panel.transform.Find("Board/FiveStars").childCount);
        Assert.True(Active(panel, "Board/StartButton"));
        Assert.Equal("角色经验", TextOf(panel, "Board/RewardInfo/RewardName"));

        Tap(panel, "Board/StartButton");
        Assert.Equal(GuessState.Choosing, UIGuessMainPanel.instance.guessState);
        Tap(panel, "Board/BigButton");

        Assert.Equal(GuessResult.Win, UIGuessMainPanel.instance.guessResult);
        Assert.Equal(GuessState.Choosed, UIGuessMainPanel.instance.guessState);
        Assert.InRange(UIGuessMainPanel.instance.randNumber, 6, 10);   // a won "big" shows a big number
        // One guess costs 100 tokens: 1000 - 100 = 900, and the top bar shows the new count at
        // once.
        Assert.Equal(900, CountOf(Gold));
        Assert.Equal("900", TextOf(panel, "Top/Token/Num"));
        Assert.Equal(1, YellowStars(panel));
        Assert.Equal("1", PlayerPrefs.GetString("GuessManager.1", ""));
        // While a result is shown the choice buttons are hidden; three frames later the panel is
        // back to Choosing with the buttons restored.
        Assert.False(Active(panel, "Board/SmallButton"));

        FrameDriver.RunFrames(3);
        Assert.Equal(GuessState.Choosing, UIGuessMainPanel.instance.guessState);
        Assert.True(Active(panel, "Board/SmallButton"));
    }

    [Fact]
    public void Guess_LastStarGivesThePrizeAndOkStartsOver()
    {
        SetCount(Gold, 1000);
        // Item 2001 is this card's prize. The test takes its count before opening so the assert
        // can check for exactly one more.
        int prize = CountOf(2001);
        GameObject panel = OpenGuess("99,99,99,99,99");
        Tap(panel, "Board/StartButton");
        for (int i = 0; i < 5; i++)
        {
            // Big and small are alternated to show that a 99 chance wins whichever side is chosen.
            Tap(panel, i % 2 == 0 ? "Board/BigButton" : "Board/SmallButton");
            FrameDriver.RunFrames(3);
        }
        Assert.Equal(GuessResult.BigWin, UIGuessMainPanel.instance.guessResult);
        Assert.Equal(prize + 1, CountOf(2001));
        // Five guesses at 100 each: 1000 - 500 = 500. The saved star count for card 1 is back to
        // "0" once the prize is given.
        Assert.Equal(500, CountOf(Gold));
        Assert.True(Active(panel, "BigWinPanel/Window"));
        Assert.Equal("角色经验", TextOf(panel, "BigWinPanel/Window/RewardItemName"));
        Assert.Equal("0", PlayerPrefs.GetString("GuessManager.1", ""));

        // OK clears the prize window and starts the card over, with no stars and the start button
        // back.
        Tap(panel, "BigWinPanel/Window/OKButton");
        FrameDriver.RunFrames(1);
        Assert.False(Active(panel, "BigWinPanel/Window"));
        Assert.Equal(GuessState.ChooseStart, UIGuessMainPanel.instance.guessState);
        Assert.True(Active(panel, "Board/StartButton"));
        Assert.Equal(0, YellowStars(panel));
    }

    [Fact]
    public void Guess_LossAsksToPayToGoOnAndContinueNeedsTheItem()
    {
        SetCount(Gold, 1000);
        SetCount(Diamond, 3);
        // The first entry, -1, makes the first guess lose whatever is chosen.
        GameObject panel = OpenGuess("-1,99,99,99,99");
        Tap(panel, "Board/StartButton");
        Tap(panel, "Board/SmallButton");
        Assert.Equal(GuessResult.Lose, UIGuessMainPanel.instance.guessResult);
        Assert.InRange(UIGuessMainPanel.instance.randNumber, 6, 10);   // a lost "small" shows a big number
        Assert.Equal(900, CountOf(Gold));
        Assert.Equal("Lose", PlayerPrefs.GetString("GuessManager.1.0", ""));
        Assert.True(Active(panel, "Board/DeFenQingLing"));

        FrameDriver.RunFrames(3);
        Assert.True(Active(panel, "AlertPanel/Window/SecondLine_Lose"));
        Assert.False(Active(panel, "AlertPanel/Window/SecondLine_Exit"));
        // Both lines show 5: the stars needed and the diamonds asked to go on.
        Assert.Equal("5", TextOf(panel, "AlertPanel/Window/FirstLine/NeedStarNum"));
        Assert.Equal("5", TextOf(panel, "AlertPanel/Window/SecondLine_Lose/ContinueNum"));
        Assert.True(Active(panel, "AlertPanel/Window/HintLine/SaveLabel"));

        Tap(panel, "AlertPanel/Window/ContinueButton");   // 3 diamonds, 5 needed: refused
        Assert.True(Active(panel, "AlertPanel/Window"));
        Assert.True(UIGuessMainPanel.instance.gamePause);

        // With 8 diamonds the continue goes through and charges 5, leaving 3, and the game is no
        // longer paused.
        SetCount(Diamond, 8);
        Tap(panel, "AlertPanel/Window/ContinueButton");
        Assert.Equal(3, CountOf(Diamond));
        Assert.False(Active(panel, "AlertPanel/Window"));
        Assert.False(UIGuessMainPanel.instance.gamePause);
    }

    [Fact]
    public void Guess_LeavingAfterALossBringsTheAlertBackOnStart()
    {
        SetCount(Gold, 1000);
        GameObject panel = OpenGuess("-1,99,99,99,99");
        Tap(panel, "Board/StartButton");
        Tap(panel, "Board/BigButton");
        FrameDriver.RunFrames(3);
        // Exit during the loss alert closes the panel; the saved loss makes the alert return as
        // soon as Start is tapped on the next visit, but not before.
        Tap(panel, "AlertPanel/Window/ExitButton");
        FrameDriver.RunFrames(1);
        Assert.Null(UIManager.instance.GetPanel(UIGuessMainPanel.Name));

        UIManager.instance.ShowPanel(UIGuessMainPanel.Name);
        FrameDriver.RunSeconds(0.5f);
        panel = UIManager.instance.GetPanel(UIGuessMainPanel.Name);
        Assert.False(Active(panel, "AlertPanel/Window"));
        Tap(panel, "Board/StartButton");
        Assert.True(Active(panel, "AlertPanel/Window/SecondLine_Lose"));
    }

    [Fact]
    public void Guess_APaidLossIsNotAskedForAgainOnTheNextVisit()
    {
        SetCount(Gold, 1000);
        SetCount(Diamond, 5);
        GameObject panel = OpenGuess("-1,99,99,99,99");
        Tap(panel, "Board/StartButton");
        Tap(panel, "Board/BigButton");
        FrameDriver.RunFrames(3);
        // Paying 5 of 5 diamonds settles the loss: the later visit's Start shows no alert. Close
        // and Exit are tapped in that order to leave through the exit alert.
        Tap(panel, "AlertPanel/Window/ContinueButton");
        Assert.Equal(0, CountOf(Diamond));
        Tap(panel, "Top/CloseButton");
        Tap(panel, "AlertPanel/Window/ExitButton");
        FrameDriver.RunFrames(1);

        UIManager.instance.ShowPanel(UIGuessMainPanel.Name);
        FrameDriver.RunSeconds(0.5f);
        panel = UIManager.instance.GetPanel(UIGuessMainPanel.Name);
        Tap(panel, "Board/StartButton");
        Assert.False(Active(panel, "AlertPanel/Window"));
    }

    [Fact]
    public void Guess_RefreshShowsTheStarsSavedForTheNewCard()
    {
        SetCount(Diamond, 10);
        SetCount(950, 1);   // card 2's single prize is owned, so the refresh can only pick card 3
        GameObject panel = OpenGuess("99,99,99,99,99");
        // Card 3's saved stars are written before the refresh so the redrawn board has to read
        // them: 4 star slots, 2 of them yellow.
        PlayerPrefs.SetString("GuessManager.3", "2");
        Tap(panel, "Board/RefreshLine");
        // Sixty frames give the card's fade-out and fade-in time to finish before the board is
        // read.
        FrameDriver.RunFrames(60);
        Assert.Equal(3, UIGuessManager.SharedUIGuessManager().guessCfgId);
        Assert.Equal(4, panel.transform.Find("Board/FiveStars").childCount);
        Assert.Equal(2, YellowStars(panel));
    }

    [Fact]
    public void Guess_RefreshWithNoOtherCardKeepsTheCurrentOne()
    {
        SetCount(Diamond, 10);
        SetCount(950, 1);
        SetCount(240, 1);
        // The config list is shared across tests, so card 3's flag is put back in finally even if
        // an assert fails.
        GuessConfig card3 = UIGuessManager.SharedUIGuessManager().guessConfigList[3];
        card3.ifsingle = "Y";   // cards 2 and 3 give a prize already owned: no other card can be drawn
        try
        {
            GameObject panel = OpenGuess("99,99,99,99,99");
            Tap(panel, "Board/RefreshLine");
            FrameDriver.RunFrames(60);
            Assert.Equal(1, UIGuessManager.SharedUIGuessManager().guessCfgId);
            Assert.Equal("角色经验", TextOf(panel, "Board/RewardInfo/RewardName"));
        }
        finally
        {
            card3.ifsingle = "N";
        }
    }

    [Fact]
    public void Guess_NoGuessWithoutEnoughTokens()
    {
        SetCount(Gold, 50);
        GameObject panel = OpenGuess("99,99,99,99,99");
        Tap(panel, "Board/StartButton");
        Tap(panel, "Board/BigButton");
        // 50 tokens is below the 100 a guess costs, so the tap on Big is ignored: the state stays
        // Choosing and nothing is charged.
        Assert.Equal(GuessState.Choosing, UIGuessMainPanel.instance.guessState);
        Assert.Equal(50, CountOf(Gold));
        Assert.Equal(0, YellowStars(panel));
    }

    [Fact]
    public void Guess_RefreshCostsDiamondsAndIsRefusedWithoutThem()
    {
        SetCount(Gold, 1000);
        SetCount(Diamond, 9);
        GameObject panel = OpenGuess("99,99,99,99,99");
        Assert.Equal("10", TextOf(panel, "Board/RefreshLine/Num"));
        Tap(panel, "Board/RefreshLine");
        FrameDriver.RunFrames(60);
        // 9 diamonds is below the price of 10, so the refresh is refused: no charge, card 1 stays.
        Assert.Equal(9, CountOf(Diamond));
        Assert.Equal(1, UIGuessManager.SharedUIGuessManager().guessCfgId);

        SetCount(Diamond, 25);
        Tap(panel, "Board/RefreshLine");
        Tap(panel, "Board/RefreshLine");   // a second tap while the card fades is refused
        // Only one of the two taps is charged: 25 - 10 = 15.
        Assert.Equal(15, CountOf(Diamond));
        FrameDriver.RunFrames(60);
        Assert.Equal("15", TextOf(panel, "Top/Diamond/Num"));
        int id = UIGuessManager.SharedUIGuessManager().guessCfgId;
        Assert.NotEqual(1, id);
        // The new card's id is saved under "GuessCompetitionVersion.1", and the board then shows
        // that card's prize name and its number of chances.
        Assert.Equal(id.ToString(), PlayerPrefs.GetString("GuessCompetitionVersion.1", ""));
        GuessConfig card = UIGuessManager.SharedUIGuessManager().guessConfigList[id];
        Assert.Equal(ItemManager.instance.GetItem(card.rewarditem_id).name, TextOf(panel, "Board/RewardInfo/RewardName"));
        Assert.Equal(card.chances.Split(',').Length.ToString(), TextOf(panel, "Board/RewardInfo/NumLabel"));
        Assert.Equal(GuessState.ChooseStart, UIGuessMainPanel.instance.guessState);
    }

    [Fact]
    public void Guess_CloseAsksFirstThenExitClosesThePanel()
    {
        GameObject panel = OpenGuess("99,99,99,99,99");
        Tap(panel, "Top/CloseButton");
        // Close opens the same alert as a loss, but with the exit line in place of the loss line.
        Assert.True(Active(panel, "AlertPanel/Window/SecondLine_Exit"));
        Assert.False(Active(panel, "AlertPanel/Window/SecondLine_Lose"));
        Tap(panel, "AlertPanel/Window/ContinueButton");   // stay: nothing charged
        Assert.False(Active(panel, "AlertPanel/Window"));
        Tap(panel, "Top/CloseButton");
        Tap(panel, "AlertPanel/Window/ExitButton");
        FrameDriver.RunFrames(1);
        Assert.Null(UIManager.instance.GetPanel(UIGuessMainPanel.Name));
    }

    [Fact]
    public void MissionIntro_GoesFromLogoToMapCitiesArrowZoomAndPictures()
    {
        GameObject panel = OpenPanel("AssignmentSceneUI");
        Transform scene = panel.transform.Find("Scene");
        Transform logo = scene.Find("Logo");
        Image map = scene.Find("Map").GetComponent<Image>();
        // Before the intro runs, the map is almost transparent, the city dots are hidden and the
        // JinBao animator is busy.
        Assert.Equal(0.1f, map.color.a, 3);
        Assert.False(scene.Find("Map/Dots/北京").gameObject.activeSelf);
        Assert.False(JinBaoAnimatorCotroller.Instance.IsIdle());

        // Times are cumulative: 1.45 s in, the logo has grown to half scale; 3.75 s in, it has
        // moved up to 226, the map is fully shown and the first dot appears.
        FrameDriver.RunSeconds(1.45f);  // logo grown
        Assert.Equal(0.5f, logo.localScale.x, 2);
        FrameDriver.RunSeconds(2.3f);   // logo moved up, map shown, first city
        Assert.Equal(226f, logo.localPosition.y, 1);
        Assert.Equal(1f, map.color.a, 2);
        Assert.True(scene.Find("Map/Dots/北京").gameObject.activeSelf);
        Assert.False(scene.Find("Map/Dots/上海").gameObject.activeSelf);
        // A city whose mission is done shows the done label instead of its name; the current
        // mission's city keeps its name and its effect.
        Assert.Equal("已完成", scene.Find("Map/Dots/北京/locationtext").GetComponent<Text>().text);

        FrameDriver.RunSeconds(4f);     // the other two cities, one after the other
        Assert.Equal("上海", scene.Find("Map/Dots/上海/locationtext").GetComponent<Text>().text);
        Assert.Equal("广州", scene.Find("Map/Dots/广州/locationtext").GetComponent<Text>().text);
        Assert.True(scene.Find("Map/Dots/上海/SpecialEffect").gameObject.activeSelf);   // the current mission
        Assert.False(scene.Find("Map/Dots/广州/SpecialEffect").gameObject.activeSelf);
        Assert.False(scene.Find("Arrow").gameObject.activeSelf);

        // About 11.75 s in, the arrow appears and cityId is 2, the current mission's city.
        FrameDriver.RunSeconds(4f);     // after arrowWaitTime the arrow points at the current city
        Assert.True(scene.Find("Arrow").gameObject.activeSelf);
        Assert.Equal(2, AssignmentSceneUI.cityId);

        FrameDriver.RunSeconds(2f);     // the map zooms onto the current city
        // About 13.75 s in, the map has moved and scaled to 3.7 so the current city fills the
        // view, and the logo is hidden.
        Assert.Equal(new Vector3(-700, 100, 0), map.transform.localPosition);
        Assert.Equal(3.7f, map.transform.localScale.x, 2);
        Assert.False(logo.gameObject.activeSelf);

        FrameDriver.RunSeconds(6f);     // the three pictures fly out, the third is enlarged
        Transform pic3 = scene.Find("CityPic/Pic3");
        Assert.Equal(Vector3.one, scene.Find("CityPic/Pic1").localScale);
        // The pictures belong to the current city; the third is enlarged to 700x420 and placed at
        // (0,-168), and the tip stays hidden because a mission remains.
        Assert.Equal("city_shanghai_3", pic3.GetComponent<Image>().sprite.name);
        Assert.Equal(new Vector2(700, 420), ((RectTransform)pic3).sizeDelta);
        Assert.Equal(new Vector3(0, -168, 0), pic3.localPosition);
        Assert.False(scene.Find("TextTip").gameObject.activeSelf);
    }

    [Fact]
    public void MissionIntro_ShownAgainStartsOverFromTheLogo()
    {
        GameObject panel = OpenPanel("AssignmentSceneUI");
        // The logo Transform is taken before the hide and read after the show, so the same object
        // must be reused and its intro restarted; 480 is its height before it moves up to 226.
        Transform logo = panel.transform.Find("Scene/Logo");
        FrameDriver.RunSeconds(1f);     // the logo is still growing
        UIManager.instance.HidePanel("AssignmentSceneUI");
        UIManager.instance.ShowPanel("AssignmentSceneUI");
        FrameDriver.RunSeconds(1f);     // the earlier run's logo has grown, the new one not yet
        Assert.Equal(480f, logo.localPosition.y, 1);
    }

    [Fact]
    public void MissionIntro_AllTasksDoneShowsTheTipInsteadOfTheArrow()
    {
        // DayMissions returns the live list, so states are changed in place and the saved states
        // are written back in finally.
        List<TaskConfig> missions = TaskManger.instance.DayMissions();
        List<int> states = missions.ConvertAll(m => m.state);
        missions.ForEach(m => m.state = 1);
        try
        {
            GameObject panel = OpenPanel("AssignmentSceneUI");
            Transform scene = panel.transform.Find("Scene");
            FrameDriver.RunSeconds(12f);
            Assert.Equal("已完成", scene.Find("Map/Dots/广州/locationtext").GetComponent<Text>().text);
            Assert.True(scene.Find("TextTip").gameObject.activeSelf);
            Assert.False(scene.Find("Logo").gameObject.activeSelf);
            Assert.False(scene.Find("Arrow").gameObject.activeSelf);
            // With every mission done, the tip replaces the arrow and the logo, and cityId still
            // names one of the day's tasks.
            Assert.Contains(AssignmentSceneUI.cityId, missions.ConvertAll(m => m.taskId));
        }
        finally
        {
            for (int i = 0; i < missions.Count; i++) missions[i].state = states[i];
        }
    }

    [Fact]
    public void MissionIntro_ADayWithNoMissionEndsAfterTheMap()
    {
        List<TaskConfig> missions = TaskManger.instance.DayMissions();
        List<TaskConfig> saved = new List<TaskConfig>(missions);
        // The shared list is emptied in place and refilled in finally, so later tests get their
        // missions back.
        missions.Clear();
        try
        {
            GameObject panel = OpenPanel("AssignmentSceneUI");
            Transform scene = panel.transform.Find("Scene");
            FrameDriver.RunSeconds(12f);
            // With no missions, the intro stops after the logo and map steps: no dots and no
            // arrow, even after 12 s.
            Assert.Equal(226f, scene.Find("Logo").localPosition.y, 1);
            Assert.Equal(1f, scene.Find("Map").GetComponent<Image>().color.a, 2);
            Assert.False(scene.Find("Map/Dots/北京").gameObject.activeSelf);
            Assert.False(scene.Find("Arrow").gameObject.activeSelf);
        }
        finally
        {
            missions.AddRange(saved);
        }
    }

    [Fact]
    public void Backpack_CallsAnswerFromItsConfigAndTheInventory()
    {
        FrameDriver.Reset();
        new GameObject("UIRoot").AddComponent<UIManager>();
        // BackpackManager's config comes from GameDataManager, so Initialize runs before the
        // instance is used.
        GameDataManager.Initialize();
        BackpackManager bm = BackpackManager.instance;
        Assert.Equal(3, bm.getBackpackCount());
        // Indexes start at 1: index 1 is item 501 and item 502 has index 2. An unknown item id or
        // an index past the three entries gives null.
        Assert.Equal(501, bm.getBackpackConfigByIndex(1).itemID);
        Assert.Equal(2, bm.getBackpackConfigByItemID(502).index);
        Assert.Null(bm.getBackpackConfigByItemID(999));
        Assert.Null(bm.getBackpackConfigByIndex(7));

        List<IPayData> data = bm.IData;
        Assert.Equal(3, data.Count);
        IPayData pack = data.Find(d => d.Iitem.itemId == 501);
        Assert.Equal(101, pack.getPayConfigIDUnlock());
        Assert.Equal(211, pack.getPayConfigIDUpgradeByLevel(1));
        Assert.Equal(214, pack.getPayConfigIDUpgradeByLevel(9));   // past the list: its last entry
        Assert.Equal(311, pack.getPayConfigIDQuickUpgrade());
        Assert.Equal(5, pack.getMaxLevel());

        SetCount(501, 0);
        Assert.False(pack.isGet());
        // Unlock adds the item with a count of 1 at the level passed in (2); Upgrade sets the
        // level to 3 and leaves the count at 1.
        pack.dealSuccess(DealReason.Unlock, 2);
        Assert.True(pack.isGet());
        Assert.Equal(1, CountOf(501));
        Assert.Equal(2, ItemManager.instance.GetItem(501).Level);
        pack.dealSuccess(DealReason.Upgrade, 3);
        Assert.Equal(3, ItemManager.instance.GetItem(501).Level);
        Assert.Equal(1, CountOf(501));

        bm.setCurBackpackItemID(501);
        Assert.Equal(501, bm.ICurrentID);
        // The current backpack id is also saved in PlayerPrefs as a string.
        Assert.Equal("501", PlayerPrefs.GetString("cur_backpack_itemID", ""));
        bm.syncBackpackByItemID(502);
        // The synced BackPack value follows the item id passed in: 3 for 502, 0 for -1.
        Assert.Equal(3, GameDataManager.getVali(G_DataType.BackPack));
        bm.syncBackpackByItemID(-1);
        Assert.Equal(0, GameDataManager.getVali(G_DataType.BackPack));
    }

    [Fact]
    public void FlyStar_MovesScalesAndRemovesItself()
    {
        FrameDriver.Reset();
        GameObject star = new GameObject("Star");
        // The object is inactive while the component is added, so SetParams runs before the
        // component starts.
        star.SetActive(false);
        UIFlyStar fly = star.AddComponent<UIFlyStar>();
        fly.SetParams(new Vector3(100, 50, 0), iTween.EaseType.linear, 0.5f, 0.2f, new Vector3(2, 2, 2));
        star.SetActive(true);
        FrameDriver.RunSeconds(0.1f);
        Assert.Equal(Vector3.zero, star.transform.position);   // still waiting for its delay
        FrameDriver.RunSeconds(0.45f);
        // Delay 0.2 s, then 0.5 s of linear motion toward x = 100: at 0.55 s, 0.35 / 0.5 = 70% of
        // the way, so x is about 70.
        Assert.InRange(star.transform.position.x, 60f, 80f);
        Assert.Equal(2f, star.transform.localScale.x, 2);
        FrameDriver.RunSeconds(0.25f);
        // By 0.8 s the move has ended at 0.7 s and the star has destroyed itself; == null relies
        // on Unity's destroyed-object equality.
        Assert.True(star == null);
    }

    [Fact]
    public void PetWave_SwingsAroundItsStartHeight()
    {
        FrameDriver.Reset();
        PetWavePosition wave = new GameObject("Pet").AddComponent<PetWavePosition>();
        // The start height is set before any frame runs, so the wave swings around 5 with an
        // amplitude of positionScale, 2.
        wave.transform.localPosition = new Vector3(0, 5, 0);
        wave.positionScale = 2;
        FrameDriver.RunFrames(40);
        Assert.Equal(5 + Mathf.Sin(Time.time) * 2, wave.transform.localPosition.y, 3);
    }

    [Fact]
    public void FishRewardItem_ShowsWeightAndLength()
    {
        FrameDriver.Reset();
        GameObject go = new GameObject("Fish");
        UIFishRewardButtonItem item = go.AddComponent<UIFishRewardButtonItem>();
        item.m_labelWeight = new GameObject("W").AddComponent<Text>();
        item.m_labelHeight = new GameObject("H").AddComponent<Text>();
        item.init(new FishData { weight = 1234.5f, length = 35.5f });
        // The weight shows a thousands separator and two decimals, 1234.5 as "1,234.50"; the
        // length shows two decimals, 35.5 as "35.50".
        Assert.Equal("重量:1,234.50kg", item.m_labelWeight.text);
        Assert.Equal("长度:35.50cm", item.m_labelHeight.text);
    }
}
