using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's own side of the level mode (ModelLevelInterface). Navigation between the level mode's
/// panels goes through UIManager; a screen that is not part of the level mode is shown by its panel
/// name, and purchases go through the pay classes.
/// </summary>
public class ModelLevelImplementation : ModelLevelInterface
{
    public const string HomePanel = PanelNames.MainPanel;
    public const string ComplainPanel = "ComplainPanel";
    public const string EquipPanel = "EquipPanel";
    public const string EquipGifPanel = "EquipGifPanel";
    public const string WeaponPanel = "WeaponPanel";
    public const string ElectricPanel = "ElectricPanel";
    public const string OneKeyUpgradePanel = "OneKeyUpgradePanel";
    public const string ShakeGiftPanel = "ShakeGiftPanel";
    public const string ReplayPanel = "ReplayPanel";
    public const string KillBeastPanel = "KillBeastPanel";
    public const string ActiveValuePanel = "ActiveValuePanel";
    public const string LevelChestsPanel = "LevelChestsPanel";
    //妖兽限时掉落的刷新周期(秒)
    public const int BeastCycleTime = 3600;

    public void PurchaseDiamond()
    {
        UIManager.instance.ShowPanel(PanelNames.ChargePanel);
    }

    public void PurchaseCoin()
    {
        UIManager.instance.ShowPanel(PanelNames.ShopPanel);
    }

    public void EnterModelLevel()
    {
        GameDataManager.ResetInGame();
        UIManager.instance.HidePanel(ModelLevel_Gamelevel.Name);
        UIManager.instance.ShowPanel(UI_ModelLevelGamePanel.Name);
    }

    public void GameOver()
    {
        Time.timeScale = 1;
        UIManager.instance.HidePanel(UI_ModelLevelGamePanel.Name);
        ModelLevel_Gamelevel.Show(false);
    }

    public void UpdatePlayer(bool isFirstTime)
    {
        ShowRolePropertyUI();
        if (isFirstTime)
        {
            UIManager.instance.ShowPanel(PanelNames.TutorialPanel);
        }
    }

    public void ContinueGame()
    {
        UIManager.instance.HidePanel(UI_ModelLevelChanllegeFailedPanel.Name);
        if (ModelLevelManager.instance.enterGame() == EnterGameResult.Success)
        {
            // The overlay of the failed run is still up: hidden first, it opens fresh for the new run.
            UIManager.instance.HidePanel(UI_ModelLevelGamePanel.Name);
            EnterModelLevel();
        }
        else
        {
            UIManager.instance.showAlertTip("体力不足，无法进入关卡！");
            ChallengeZeroStar();
        }
    }

    public void ChallengeZeroStar()
    {
        ModelLevelManager.instance.GameTimeOver(0);
    }

    /// <summary>
    /// Buys num of the currency id with money (the shortfall of a stamina price); the caller charges the price again on success.
    /// </summary>
    public void BuyPermanentPhysical(ItemID id, int num, CallBack_Void_B buyResult)
    {
        PaymentManager.instance.StartBuyItem(-1, (int)id, num, delegate(bool result, int count, int itemId)
        {
            buyResult(result);
        });
    }

    public bool shouldShowHelp()
    {
        return ModelLevelManager.instance.IsFirstEnterGameLevelPanel;
    }

    public void GamePanelOnClose()
    {
        GameOver();
    }

    public void SendGameOverLog(bool result)
    {
        AldeniaManager.instance.logSender.SendPageLog(false, "ModelLevel" + ModelLevelManager.instance.CurLevelID, result ? "win" : "fail", "");
    }

    public void StopBGMWhenModelLevelGameOver()
    {
        Debug.Log("Music: stop");
    }

    public void BackModelLevelListAndShow()
    {
        UIManager.instance.ShowPanel(HomePanel);
    }

    public void PlayGameResultVoice(bool isWin)
    {
        Debug.Log("Sound: " + (isWin ? "win" : "lose"));
    }

    public void ShowResurrectUI()
    {
        UIManager.instance.ShowPanel(UI_ModelLevelChanllegeFailedPanel.Name);
    }

    public void SetResurrectMessage(ChallengeFailedResultMessage message)
    {
        ModelLevelManager manager = ModelLevelManager.instance;
        UI_ModelLevelChanllegeFailedPanel.instance.message = new GameOverMessage(manager.getModelLevelMessage(), message.starNumber, manager.getPlayerVipLevel(), manager.getLevelStarNumer(manager.CurLevelID));
        UI_ModelLevelChanllegeFailedPanel.instance.Flush();
    }

    public void ShowRolePropertyUI()
    {
        UIManager.instance.ShowPanel(PanelName.RolePropertyPanel);
    }

    public PushMessage GetPushMessage(int levelId, int Position)
    {
        return PushMessageConfig.GetPushMessage(levelId, Position);
    }

    public void GameFinish(float point)
    {
        ModelLevelManager.instance.GameFinish(point);
    }

    /// <summary>
    /// The runner follows the game status (G_GameStatusEvent); time keeps running for the story's own waits.
    /// </summary>
    public void PauseGame()
    {
        GameDataManager.setVal(G_DataType.Game_Status, (int)GameState.Pause);
    }

    public void ResumeGame()
    {
        GameDataManager.setVal(G_DataType.Game_Status, (int)GameState.Running);
    }

    public void PlayStorySound(int soundId)
    {
        Debug.Log("Sound: story " + soundId);
    }

    /// <summary>
    /// The page of a special station: the screen the code names for that kind of page, else the page's own name.
    /// </summary>
    public void ShowSpecialPage(PageType page)
    {
        switch (page)
        {
            case PageType.upgradeRole:
                ShowRolePropertyUI();
                break;
            case PageType.equip:
                ShowEquipUI();
                break;
            case PageType.weapon:
                ShowWeaponUI();
                break;
            case PageType.daojuLibap:
                UIManager.instance.ShowPanel(PanelNames.GifPanel);
                break;
            case PageType.vip:
                UI_VIPShowPanel.Show();
                break;
            case PageType.equipGif:
                ShowEquipGifUI();
                break;
            default:
                UIManager.instance.ShowPanel(page + "Panel");
                break;
        }
    }

    public void PlayStarReward(int index)
    {
        Debug.Log("Sound: star " + index);
    }

    public void ShowEquipGifUI()
    {
        UIManager.instance.ShowPanel(EquipGifPanel);
    }

    public void ShowEquipUI()
    {
        UIManager.instance.ShowPanel(EquipPanel);
    }

    public void ShowWeaponUI()
    {
        UIManager.instance.ShowPanel(WeaponPanel);
    }

    public void ShowElectricUI()
    {
        UIManager.instance.ShowPanel(ElectricPanel);
    }

    public List<int> GetElectricCounts()
    {
        return new List<int>();
    }

    public bool IsShowElectricReward()
    {
        return false;
    }

    public void ShowPushOneKeyPanel(int roleID)
    {
        UIManager.instance.ShowPanel(OneKeyUpgradePanel);
    }

    public void PushPage(int pageId)
    {
        PushMessageConfig.PushPage(pageId);
    }

    public void PushDoubleGiftBox(int pageId)
    {
        PushMessageConfig.PushPage(pageId);
    }

    public void ShowComplainPanel()
    {
        UIManager.instance.ShowPanel(ComplainPanel);
    }

    public void ShowDownloadPetPanel(int itemId, int depth = 0)
    {
        UIManager.instance.ShowPanel(PanelName.DownloadPetPanel, depth);
    }

    public void ShowShakeGiftPanel()
    {
        UIManager.instance.ShowPanel(ShakeGiftPanel);
    }

    public void ShowReplay()
    {
        UIManager.instance.ShowPanel(ReplayPanel);
    }

    public void ShowKillBeastPanel()
    {
        UIManager.instance.ShowPanel(KillBeastPanel);
    }

    public int GetBeastCYCLETIME()
    {
        return BeastCycleTime;
    }

    // The beast's timed drop is not in this fragment: never refreshed, no countdown.
    public DateTime GetLastRefreshTime()
    {
        return DateTime.MinValue;
    }

    public bool ShowBeastTimeCount()
    {
        return false;
    }

    public void SetActiveValue(ActiveValueSrcID srcId)
    {
        ActiveValueManager.instance.AddActivityValue(srcId);
    }

    public bool ShowFingerTips()
    {
        return ModelLevelManager.instance.IsFirstEnterGameLevelPanel;
    }

    public void ShowActiveValuePanel()
    {
        UIManager.instance.ShowPanel(ActiveValuePanel);
    }

    /// <summary>
    /// The items were granted by the caller; this shows them (one tip for the tier) and goes on with
    /// the callback once the tip has been read, so the result screen shows its tiers one by one.
    /// </summary>
    public void ShowStarReward(List<Item> items, CallBack_Void callback = null, int depth = 0)
    {
        string text = "恭喜你获得";
        foreach (Item item in items)
        {
            text += " " + item.name + " x" + item.Count;
        }
        UIManager.instance.showAlertTip(text);
        if (callback != null)
        {
            UIManager.instance.StartCoroutine(CallAfterTip(callback));
        }
    }

    private System.Collections.IEnumerator CallAfterTip(CallBack_Void callback)
    {
        // The tier's tip stays 1.5 s before the next tier.
        yield return new WaitForSeconds(1.5f);
        callback();
    }

    public void ShowLevelChests()
    {
        UIManager.instance.ShowPanel(LevelChestsPanel);
    }

    public void PlayStarRewardSound(int index)
    {
        Debug.Log("Sound: star reward " + index);
    }

    public void ShowHomePanel()
    {
        UIManager.instance.ShowPanel(HomePanel);
    }

    public bool ShowValidateUI()
    {
        return false;
    }
}
