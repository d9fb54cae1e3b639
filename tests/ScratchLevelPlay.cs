using System;
using UnityEngine;
using Xunit;

public class ScratchLevelPlay
{
    static void Dump(string title)
    {
        Console.WriteLine("==== " + title);
        Transform root = UIManager.instance.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform p = root.GetChild(i);
            if (p.gameObject.activeInHierarchy) DumpObj(p, 0);
        }
    }
    static void DumpObj(Transform t, int d)
    {
        string s = new string(' ', d * 2) + t.name;
        UILabel l = t.GetComponent<UILabel>(); if (l != null) s += " \"" + l.text + "\"";
        UISprite sp = t.GetComponent<UISprite>(); if (sp != null) s += " <" + sp.spriteName + ">";
        UISlider sl = t.GetComponent<UISlider>(); if (sl != null) s += " [" + sl.value + "]";
        s += " " + t.localScale + " " + t.localPosition;
        Console.WriteLine(s);
        for (int i = 0; i < t.childCount; i++) if (t.GetChild(i).gameObject.activeSelf) DumpObj(t.GetChild(i), d + 1);
    }

    [Fact]
    public void Vip()
    {
        TestGame.FirstStart();
        StoryManager.instance.LastStoryBeginLevel = 1;
        VipManager.instance.levelUp();
        ModelLevelManager.instance.RolePropertyTouchCount = 1;
        ModelLevelManager.instance.CurLevelID = 1;
        UIManager.instance.ShowPanel("ModelLevelShowPanel", 0);
        UI_ModelLevelShowPanel.instance.message = ModelLevelManager.instance.getLevelShowMessage();
        UI_ModelLevelShowPanel.instance.Flush();
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/Vip/Button");
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/RoleButton");
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/EnterButton");
        FrameDriver.RunSeconds(3f);
        for (int i = 0; i <= 300; i += 20) { ModelLevelManager.instance.UpdateGameUI(i); FrameDriver.RunSeconds(0.1f); }
        Console.WriteLine("gold " + ItemManager.instance.GetItem(ItemID.GOLD).Count + " dia " + ItemManager.instance.GetItem(ItemID.DIAMOND).Count);
        ModelLevelManager.instance.GameFinish(300);
        FrameDriver.RunSeconds(0.5f);
        Dump("result early");
        FrameDriver.RunSeconds(4f);
        Dump("result");
        Console.WriteLine("gold " + ItemManager.instance.GetItem(ItemID.GOLD).Count + " dia " + ItemManager.instance.GetItem(ItemID.DIAMOND).Count);
        TestGame.Tap("UIRoot/ModelLevelResultPanel/Vip/Button");
        FrameDriver.RunSeconds(2f);
        Console.WriteLine("gold " + ItemManager.instance.GetItem(ItemID.GOLD).Count + " dia " + ItemManager.instance.GetItem(ItemID.DIAMOND).Count);
        Dump("vip");
        TestGame.Tap("UIRoot/ModelLevelResultPanel/Role/RoleButton");
        TestGame.Tap("UIRoot/ModelLevelResultPanel/ContinueButton");
        Console.WriteLine("gold " + ItemManager.instance.GetItem(ItemID.GOLD).Count + " dia " + ItemManager.instance.GetItem(ItemID.DIAMOND).Count);
    }

    [Fact]
    public void Dead()
    {
        TestGame.FirstStart();
        PlayerUtils.Save("LastStoryBeginLevel", 1);
        ModelLevelManager.instance.CurLevelID = 1;
        UIManager.instance.ShowPanel("ModelLevelShowPanel", 0);
        UI_ModelLevelShowPanel.instance.message = ModelLevelManager.instance.getLevelShowMessage();
        UI_ModelLevelShowPanel.instance.Flush();
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/EnterButton");
        FrameDriver.RunSeconds(3f);
        ModelLevelManager.instance.UpdateGameUI(50);
        ModelLevelManager.instance.GameDead(50);
        FrameDriver.RunSeconds(1f);
        Dump("dead");
        Console.WriteLine("stamina " + ModelLevelManager.instance.getPhysicalNumber());
        TestGame.Tap("UIRoot/ModelLevelChanllegeFailedPanel/ContinueButton");
        FrameDriver.RunSeconds(3f);
        Console.WriteLine("stamina " + ModelLevelManager.instance.getPhysicalNumber());
        Dump("retry");
        ModelLevelManager.instance.GameDead(50);
        TestGame.Tap("UIRoot/ModelLevelChanllegeFailedPanel/UpgradeButton");
        FrameDriver.RunSeconds(1f);
        Dump("upgrade");
        TestGame.Tap("UIRoot/ModelLevelChanllegeFailedPanel/BackButton");
        FrameDriver.RunSeconds(1f);
        Dump("back");
        TestGame.Tap("UIRoot/ModelLevelResultPanel/Offer/BuyButton");
        FrameDriver.RunSeconds(1f);
        Dump("buy");
    }

    [Fact]
    public void Explore()
    {
        TestGame.FirstStart();
        PlayerUtils.Save("LastStoryBeginLevel", 1);
        ModelLevelManager.instance.CurLevelID = 1;
        UIManager.instance.ShowPanel("ModelLevelShowPanel", 0);
        UI_ModelLevelShowPanel.instance.message = ModelLevelManager.instance.getLevelShowMessage();
        UI_ModelLevelShowPanel.instance.Flush();
        FrameDriver.RunSeconds(1);
        Dump("detail");
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Offer/BuyButton");
        FrameDriver.RunSeconds(0.5f);
        Dump("bought");
        TestGame.Tap("UIRoot/ModelLevelShowPanel/Window/EnterButton");
        FrameDriver.RunSeconds(0.2f);
        Dump("entered");
        FrameDriver.RunSeconds(3f);
        Dump("intro done");
        for (int i = 0; i <= 250; i += 50) { ModelLevelManager.instance.UpdateGameUI(i); FrameDriver.RunSeconds(0.3f); }
        Dump("played");
        ModelLevelManager.instance.GameFinish(250);
        FrameDriver.RunSeconds(5f);
        Dump("result");
        TestGame.Tap("UIRoot/ModelLevelResultPanel/ContinueButton");
        FrameDriver.RunSeconds(1f);
        Dump("back");
    }
}
