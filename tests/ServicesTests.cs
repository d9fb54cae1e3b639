/*
 * Exercises level-mode services end to end: each test starts from TestGame.FirstStart, taps UI
 * objects by path with TestGame.Tap, reads UILabel texts and moves time with FrameDriver. Dispose
 * switches the payment answer back to unpaid and resets the clock, so a test that pays cannot leak
 * a paid answer into the next. The asserts' arithmetic implies first-start amounts of 1000 gold,
 * 100 diamonds and 100 stamina. Alert tips are read from the panel under UIManager.AlertTipName.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Level mode's services (003): the level list, buying stamina with its widget and the currency bar, stories, online
// rewards and the timed station. Jobs 13-16, 18-20.
public class ServicesTests : IDisposable
{
    public ServicesTests()
    {
        TestGame.FirstStart();
    }

    public void Dispose()
    {
        PaymentSdk.answerPaid = false;
        FrameDriver.Reset();
    }

    static int Count(ItemID id)
    {
        return ItemManager.instance.GetItem(id).Count;
    }

    static string Text(string path)
    {
        return GameObject.Find(path).GetComponent<UILabel>().text;
    }

    static string Tip()
    {
        return UIManager.instance.GetPanel(UIManager.AlertTipName).GetComponentInChildren<UILabel>().text;
    }

    static bool Shown(string panel)
    {
        // A panel that was never created counts as not shown, the same as one that is hidden.
        GameObject go = UIManager.instance.GetPanel(panel);
        return go != null && go.activeSelf;
    }

    static void OpenList()
    {
        UIManager.instance.ShowPanel(UI_ModelLevelListPanel.Name);
        FrameDriver.RunSeconds(1);
    }

    [Fact]
    public void LevelList_ShowsTheOpenLevelsWithStars_TapOpensTheDetail_EnterHidesIt()
    {
        ModelLevelManager.instance.CurLevelID = 1;
        // Level 1 is marked cleared with 2 stars, so the list shows it done, level 2 as the new
        // target and later levels as closed.
        ModelLevelCompleteManager.instance.UpdateMessage(100, 2, false, true);
        OpenList();

        // The next level to challenge (2) and three more.
        UI_LevelItem[] items = UIManager.instance.GetPanel(UI_ModelLevelListPanel.Name).GetComponentsInChildren<UI_LevelItem>();
        Assert.Equal(5, items.Length);
        Assert.Equal("第1关", items[0].modelLevelMsessage.text);
        // Two stars earned show two lit sprites and one dark one.
        Assert.Equal(new[] { ConstType.LIANG_STAR, ConstType.LIANG_STAR, ConstType.AN_STAR }, Array.ConvertAll(items[0].stars, s => s.spriteName));
        Assert.Equal("[299A68]已完成[-]", items[0].levelState.text);
        Assert.Equal("[E0401C]新目标[-]", items[1].levelState.text);
        Assert.Equal("[777777]未开启[-]", items[4].levelState.text);
        Assert.Equal("第5关", items[4].modelLevelMsessage.text);

        TestGame.Tap("ModelLevelUI_ListItem(Clone)/2");
        Assert.True(Shown(UI_ModelLevelShowPanel.Name));
        Assert.Equal(2, ModelLevelManager.instance.CurLevelID);

        // Entering the level hides the list; shown again after the level is cleared, it shows the new stars.
        TestGame.Tap("ModelLevelShowPanel/Window/EnterButton");
        Assert.False(Shown(UI_ModelLevelListPanel.Name));
        // Clearing level 2 while the list is hidden must be picked up when the list is shown
        // again.
        ModelLevelManager.instance.gameOverAndGetReward(1000);
        OpenList();
        items = UIManager.instance.GetPanel(UI_ModelLevelListPanel.Name).GetComponentsInChildren<UI_LevelItem>();
        Assert.Equal("[299A68]已完成[-]", items[1].levelState.text);
    }

    [Fact]
    public void BuyStamina_WithDiamonds_RaisesStaminaAndLowersDiamonds_WidgetsFollow()
    {
        OpenList();
        PhysicalSystem.instance.costPhysicalPoint(20);
        // 100 - 20 = 80 stamina. The widget refreshes during the 0.3 s, and the refill timer reads
        // 5:00 or 4:59 depending on whether a second has ticked.
        FrameDriver.RunSeconds(0.3f);
        Assert.Equal("x80", Text("ModelLevelListPanel/Physical/Count"));
        Assert.Matches("^(5:00|4:59)$", Text("ModelLevelListPanel/Physical/RemainTime"));

        TestGame.Tap("ModelLevelListPanel/Physical/Add");
        Assert.Equal("80/100", Text("ModelLeveBuyPhysicalPanel/Physical"));
        TestGame.Tap("ModelLeveBuyPhysicalPanel/BuyButton");

        // One buy grants 10 stamina for 10 diamonds: 80 + 10 = 90 and 100 - 10 = 90. The currency
        // bar updates at once, the buy panel's own label after a second.
        Assert.Equal(90, ModelLevelManager.instance.getPhysicalNumber());
        Assert.Equal(90, Count(ItemID.DIAMOND));
        Assert.Equal("90", Text("ModelLevelListPanel/Currency/Diamond/Count"));
        FrameDriver.RunSeconds(1);
        Assert.Equal("90/100", Text("ModelLeveBuyPhysicalPanel/Physical"));
        Assert.Equal("x90", Text("ModelLevelListPanel/Physical/Count"));
    }

    [Fact]
    public void BuyStamina_ShortOfDiamonds_MoneyIsRefusedUnpaid_PaidBuysTheMissingDiamondsOnce_PermanentBoughtWithDiamonds()
    {
        OpenList();
        PhysicalSystem.instance.costPhysicalPoint(20);
        // 100 - 95 = 5 diamonds, too few for either price while the payment answer is unpaid.
        ItemManager.instance.UseItem(ItemID.DIAMOND, 95);
        TestGame.Tap("ModelLevelListPanel/Physical/Add");

        TestGame.Tap("ModelLeveBuyPhysicalPanel/BuyButton");
        Assert.Equal("购买失败！", Tip());
        TestGame.Tap("ModelLeveBuyPhysicalPanel/PermanentButton");
        Assert.Equal("购买失败！", Tip());
        Assert.Equal(80, ModelLevelManager.instance.getPhysicalNumber());
        Assert.Equal(5, Count(ItemID.DIAMOND));
        Assert.False(ModelLevelManager.instance.isPermanent());

        // Paid: money buys the missing diamonds (60), then the diamond price is charged and the stamina granted, once.
        PaymentSdk.answerPaid = true;
        TestGame.Tap("ModelLeveBuyPhysicalPanel/BuyButton");
        PaymentSdk.answerPaid = false;
        Assert.Equal(90, ModelLevelManager.instance.getPhysicalNumber());
        // 5 + 60 bought = 65, minus the price of 10 = 55.
        Assert.Equal(55, Count(ItemID.DIAMOND));

        // 55 + 245 = 300, which the permanent stamina costs exactly, leaving 0. The buy panel then
        // closes and the add button is removed from the list.
        ItemManager.instance.AddItem(ItemID.DIAMOND, 245);
        TestGame.Tap("ModelLeveBuyPhysicalPanel/PermanentButton");
        Assert.True(ModelLevelManager.instance.isPermanent());
        Assert.Equal(0, Count(ItemID.DIAMOND));
        Assert.False(Shown(UI_ModelLeveBuyPhysicalPanel.Name));
        FrameDriver.RunSeconds(0.3f);
        Assert.Equal("x100", Text("ModelLevelListPanel/Physical/Count"));
        Assert.Equal("永久体力", Text("ModelLevelListPanel/Physical/RemainTime"));
        Assert.Null(GameObject.Find("ModelLevelListPanel/Physical/Add"));
    }

    [Fact]
    public void Story_ShowsItsLinesInOrder_CallsBackOnce_ShownOnce()
    {
        int calls = 0;
        ModelLevelManager.instance.CurLevelID = 1;
        // The callback must run only when the story ends, not when it starts.
        Assert.True(StoryManager.instance.IsShowStoryPanelBegin(() => calls++));

        // A tap while a line types completes it; the next one shows the next speaker's line.
        TestGame.Tap("StoryPanel/Mask");
        FrameDriver.RunSeconds(0.5f);
        Assert.Equal("Collect as many pickups as you can.", Text("StoryPanel/Talk1/Label"));
        Assert.Equal("Guide", Text("StoryPanel/Left/Name"));
        TestGame.Tap("StoryPanel/Mask");
        // The first tap completes the typing line and the second moves to the next speaker, which
        // clears the first label.
        TestGame.Tap("StoryPanel/Mask");
        FrameDriver.RunSeconds(0.5f);
        Assert.Equal("Got it.", Text("StoryPanel/Talk2/Label"));
        Assert.Equal("", Text("StoryPanel/Talk1/Label"));
        Assert.Equal(0, calls);

        TestGame.Tap("StoryPanel/Mask");
        Assert.Equal(1, calls);
        Assert.False(Shown(StoryPanel.Name));

        // After a restart the level 1 story is not offered again and its callback is not called.
        TestGame.Start();
        ModelLevelManager.instance.CurLevelID = 1;
        Assert.False(StoryManager.instance.IsShowStoryPanelBegin(() => calls++));
        Assert.False(Shown(StoryPanel.Name));
        Assert.Equal(1, calls);
    }

    [Fact]
    public void Story_ARowWhoseColumnsDoNotMatchIsNotShown()
    {
        // The content splits into two lines while the icon, name, offset and sounds give one entry
        // each, so the row is not shown.
        StoryConfig row = new StoryConfig { levelID = 1, storyPosition = 2, storyContent = "a_b", storyIcon = "1", RoleName = "x", offset = "0", sounds = "0" };
        StoryManager.instance.storys = new StoryClass[] { new StoryClass(row) };
        ModelLevelManager.instance.CurLevelID = 1;
        Assert.False(StoryManager.instance.IsShowStoryPanelBegin());
        Assert.False(Shown(StoryPanel.Name));
    }

    [Fact]
    public void Story_ATapJustAfterALineIsTypedIsDropped_TheNextLineStillTypesOut()
    {
        ModelLevelManager.instance.CurLevelID = 1;
        StoryManager.instance.IsShowStoryPanelBegin();
        // Waits, up to 300 frames, for the End marker that appears once the first line has
        // finished typing.
        for (int i = 0; i < 300 && GameObject.Find("StoryPanel/Talk1/End") == null; i++)
            FrameDriver.RunFrames(1);
        // This tap comes right after the line finished and is dropped. The tap below is the one
        // that starts line two, still typing 0.3 s later and complete after a further second.
        TestGame.Tap("StoryPanel/Mask");
        FrameDriver.RunSeconds(0.5f);

        TestGame.Tap("StoryPanel/Mask");
        FrameDriver.RunSeconds(0.3f);
        Assert.NotEqual("Got it.", Text("StoryPanel/Talk2/Label"));
        FrameDriver.RunSeconds(1);
        Assert.Equal("Got it.", Text("StoryPanel/Talk2/Label"));
    }

    [Fact]
    public void OnlineReward_FreeRewardRefusedBeforeItsTime_GrantedAfter()
    {
        TestGame.Tap("Game_LevelPanel/OnlineReward");
        // The day's first reward is ready at once: 100 coins and 2 diamonds.
        TestGame.Tap("OnLineRewardShopPanel/Free/Button");
        // The first claim adds 100 gold and 2 diamonds to the 1000 and 100 from the start.
        Assert.Equal(1100, Count(ItemID.GOLD));
        Assert.Equal(102, Count(ItemID.DIAMOND));

        // The next one comes 5 minutes after the claim.
        TestGame.Tap("OnLineRewardShopPanel/Free/Button");
        Assert.Equal("未到领取时间", Tip());
        Assert.Equal(1100, Count(ItemID.GOLD));
        Assert.StartsWith("0", Text("OnLineRewardShopPanel/Free/Time"));

        // Moving the saved claim time five minutes back makes the next reward ready; one frame
        // lets the level panel's button show it.
        PlayerUtils.Save(Online_Reward_Mananger.LastGetTime(), DateTime.Now.AddMinutes(-5).Ticks.ToString());
        FrameDriver.RunFrames(1);
        Assert.Equal("领取", Text("Game_LevelPanel/OnlineReward/Time"));
        TestGame.Tap("OnLineRewardShopPanel/Free/Button");
        Assert.Equal(1300, Count(ItemID.GOLD));
    }

    [Fact]
    public void OnlineReward_PaidRewardTakesCurrency_BillingWhenShortIsUnpaid()
    {
        TestGame.Tap("Game_LevelPanel/OnlineReward");
        TestGame.Tap("OnLineRewardShopPanel/Pay/Button");
        // 10 diamonds for 300 coins and 10 diamonds.
        Assert.Equal(1300, Count(ItemID.GOLD));
        Assert.Equal(100, Count(ItemID.DIAMOND));

        ItemManager.instance.UseItem(ItemID.DIAMOND, 95);
        TestGame.Tap("OnLineRewardShopPanel/Pay/Button");
        // With 5 diamonds the price cannot be met and billing answers unpaid, so neither count
        // moves.
        Assert.Equal(1300, Count(ItemID.GOLD));
        Assert.Equal(5, Count(ItemID.DIAMOND));
    }

    [Fact]
    public void OnlineReward_ClaimsAreCountedPerDay()
    {
        Online_Reward_Mananger online = Online_Reward_Mananger.instance;
        online.SetRewardState();
        // One claim is recorded under today's key, which changes the price read back: 52 now, 51
        // once today's count is cleared.
        Assert.Equal(1, PlayerUtils.GetInt(Online_Reward_Mananger.GetTime()));
        Assert.False(online.GetCanGetReward());
        Assert.Equal(52, online.GertReardPrice());

        // Yesterday's claims do not count today.
        PlayerUtils.Save(Online_Reward_Mananger.GetTime(), 0);
        PlayerUtils.Save(Online_Reward_Mananger.LastGetTime(), "0");
        // Yesterday's key is built from the same prefix with the previous day in yyyyMMdd form;
        // its 3 claims and recent claim time must not affect today.
        string yesterday = Online_Reward_Mananger.Online_Prefix + DateTime.Now.AddDays(-1).ToString("yyyyMMdd");
        PlayerUtils.Save(yesterday + Online_Reward_Mananger.Online_Get_Time, 3);
        PlayerUtils.Save(yesterday + Online_Reward_Mananger.Online_Last_Get_Time, DateTime.Now.Ticks.ToString());
        Assert.True(online.GetCanGetReward());
        Assert.Equal(51, online.GertReardPrice());
        Assert.NotEqual(Online_Reward_Mananger.GetTime(), yesterday + Online_Reward_Mananger.Online_Get_Time);
    }

    [Fact]
    public void SpecialLevel_CountsDown_LeavesWhenItsLevelIsEntered_AndStaysGone()
    {
        GameObject prefab = Resources.Load<GameObject>("UI/ModelLevelUIPrefab/SpecialLevel");
        ModelLevel_SpecialData data = new ModelLevel_SpecialData { levelId = 7, typeId = 1, time = 10, enterLevelId = 8 };
        SpecialLevel station = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<SpecialLevel>();
        // Station for level 7 with 10 s to run; one second later the timer reads "09:5x".
        station.showLevel(data, 1);
        FrameDriver.RunSeconds(1);
        Assert.Equal("欧克瑟的宝藏", station.levelName.text);
        Assert.True(station.body.activeSelf);
        Assert.StartsWith("09:5", station.remainTime.text);

        GameEventDispatcher.dispatcherEvent(null, new EnterSpecialLevel(7));
        FrameDriver.RunFrames(1);
        // The enter event for level 7 destroys the station within a frame.
        Assert.True(station == null);

        SpecialLevel again = ((GameObject)UnityEngine.Object.Instantiate(prefab)).GetComponent<SpecialLevel>();
        again.showLevel(data, 1);
        FrameDriver.RunFrames(1);
        // A second station with the same data removes itself on its first frame, so leaving the
        // level once is remembered.
        Assert.True(again == null);
    }
}
