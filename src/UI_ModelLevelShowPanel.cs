/*
 * Fills in the level-start panel from a ModelLevelShowMessage and handles entering the level from
 * it. A caller sets message and then calls Flush. Flush shows either the push panel, when a push
 * message exists for the level id, or the information panel. It then redraws the stars, star
 * rewards, labels, icon and reward grids. Flush also re-arms canClickEnterGameButton, which
 * clickEnterGameButton clears after a successful entry. Awake loads the reward item prefab and
 * subscribes to role-upgrade and item-count events, which refresh the upgrade badge only while the
 * panel is active; OnDestroy unsubscribes.
 */
using UnityEngine;
public class UI_ModelLevelShowPanel : MonoBehaviour
{
    public const string Name = "ModelLevelShowPanel";
    
    public Transform[] starTargets;             //显示的 星级任务 图片
    public UILabel targetLabel;                 //星级任务名称
    public UILabel typeLabel;                   //显示类型
    public UILabel levelName;                   //显示关卡名称
    public Transform probablyRewardGrid;        //显示奇遇奖励的地方

    public Transform[] starRewards;             // 显示通关星级目标奖励的地方
    public UILabel vipLabel;                    //显示vip等级的地方
    public Transform vipRewardGrid;             //显示vip奖励的地方

    public TweenScale tweenScale;              //关卡开始显示
    public TweenAlpha usePhysicalAlphaTween;    //点击进入关卡看到的试玩提示文句
    public TweenPosition usePhysicalPositionTween;
    public UILabel usePhysicalPointLabel;       //消耗体力的提示文字

    public UISprite levelTypeIcon;

    private GameObject Reward_Item_Prefab;      //奖励Item的Prefab
    private bool canClickEnterGameButton;
    public UI_CommonPushPanel pushPanel;
    public GameObject InformationPanel;
    public GameObject upgradeCountObj;
    public UILabel upgradeLabel;
    public GameObject spfinger;
    private PushMessage pushMessage;

    public ModelLevelShowMessage message;
    private static UI_ModelLevelShowPanel _instance;
    private void OnEnable()
    {
        // Each time the panel is enabled, the push panel is re-initialised and the gift page
        // request is scheduled through Invoke to run 0.1 seconds later rather than inside
        // OnEnable.
        pushPanel.Init(PayPos.OneKeyUpgrade_PushPanel);
        
        Invoke("OpenGift", 0.1f);
    }

    void OpenGift()
    {
        ModelLevelUIController.ModelLevelImpl.PushPage((int)PushPagePos.关卡开始界面);
    }

    void OnClose()
    {
        ClosePanel();
    }

    void RefreshUpgradeCount()
    {
        // The badge shows the current role's one-key upgrade count; a count of zero or below hides
        // it entirely.
        int count = RolePropertyManager.instance.GetRoleProperty(GameDataManager.getCurrentRoleId()).GetOnekeyUpgradeCount();
        if (count <= 0)
        {
            //不需要显示
            upgradeCountObj.SetActive(false);
        }
        else
        {
            upgradeCountObj.SetActive(true);
            upgradeLabel.text = count + "";
        }
    }

    public void Flush()
    {
        // Flush needs message to be set first, because the push message lookup uses its id; a null
        // result means there is nothing to push and the information panel is shown instead.
        pushMessage = ModelLevelUIController.ModelLevelImpl.GetPushMessage(message.id,0);

        RefreshUpgradeCount();
        if (pushMessage != null)
        {
            InformationPanel.SetActive(false);
            pushPanel.gameObject.SetActive(true);
            pushPanel.pushMessage = pushMessage;
            pushPanel.ShowPushItemUI();
        }
        else
        {
            InformationPanel.SetActive(true);
            pushPanel.gameObject.SetActive(false);
        }
        
        // Each refresh re-enables entry and restarts the opening scale tween from its beginning.
        canClickEnterGameButton = true;
        tweenScale.ResetToBeginning();
        tweenScale.enabled = true;
        //设置目标星级
        for (int i = 0; i < starTargets.Length; i++)
        {
            // starTargets drives the loop, so message.Star_Reward and starRewards must have at
            // least as many entries. With starNumber 2 and three stars, stars 0 and 1 get
            // guanqia_star1 and show IsGet, while star 2 gets guanqia_star2 and hides it.
            starTargets[i].GetComponent<UISprite>().spriteName = i < message.starNumber ? "guanqia_star1" : "guanqia_star2";
            //给每一颗星设置完成条件处的信息
            string rewardText = string.Empty;
            foreach (Item item in message.Star_Reward[i])
            {
                // Each item adds its count, its name and a space, with nothing between count and
                // name, so a count of 5 and the name Gold give "5Gold ".
                rewardText = rewardText + item.Count + item.name+" ";
            }
            starRewards[i].Find("RewardList").GetComponent<UILabel>().text = rewardText;
            if (i < message.starNumber)
            {
                starRewards[i].Find("IsGet").gameObject.SetActive(true);
            }
            else
            {
                starRewards[i].Find("IsGet").gameObject.SetActive(false);
            }
        }


        targetLabel.text = message.target;
        levelName.text = message.levelName;
        typeLabel.text = ModelLevelManager.instance.GetTypeNmae(message.levelType);
        vipLabel.text = message.showVIPLevel;


        //刷新关卡类型的Icon
        levelTypeIcon.spriteName = message.iconSprite;
        levelTypeIcon.MakePixelPerfect();
        // Width is fixed at 100 and height keeps the pixel-perfect aspect ratio, so an 80 by 60
        // sprite becomes 100 by 75. The float casts keep integer division from truncating the
        // ratio.
        levelTypeIcon.SetDimensions(100, (int)((float)levelTypeIcon.height / (float)levelTypeIcon.width * 100));

        //添加此关卡的可能掉落的奖励Item
        probablyRewardGrid.DeleteAllChild();
        probablyRewardGrid.AddItemToGrid(Reward_Item_Prefab, message.probablyRewardSpriteName);
        probablyRewardGrid.RefreshUIGrid();

        //添加vip奖励的ITem
        vipRewardGrid.DeleteAllChild();
        vipRewardGrid.AddItemToGridSetPosition(Reward_Item_Prefab, message.vipReward, false, 200.0f);

        //如果是第一关显示一下手指
        if (ModelLevelManager.instance.lastLevelIndex() == 1 && message.id == 1)
        {
            spfinger.SetActive(true);
        }
        else
        {
            spfinger.SetActive(false);
        }
    }
    public void clickEnterGameButton()
    {
        // Ignores taps between a successful entry and the next Flush.
        if (!canClickEnterGameButton)
        {
            return;
        }
        // Only Success leaves the panel. The three failure results show an alert and keep the
        // panel open, and any other result does nothing.
        EnterGameResult result = ModelLevelManager.instance.enterGame();
        if (result == EnterGameResult.Success)
        {
            if (GameDataManager.getCurrentChannel() == GameChannel.Xiaomi)
            {
                //隐藏广告，确保关卡内没有广告
                SDKManager.instance.sdkInstance.ShowBannerAd(false);
                SDKManager.instance.sdkInstance.ShowInterstitialAd(false);
            }
            if (GameDataManager.getCurrentChannel() == GameChannel.UC)
            {
                PaymentManager.instance.paymentSdk.StartPlayRec();
            }
            // The flag is cleared before the panels are hidden, so further taps on this panel are
            // ignored.
            canClickEnterGameButton = false;
            UIManager.instance.HidePanel(Name, false);
            UIManager.instance.HidePanel(ModelLevel_Gamelevel.Name, false);
            UIManager.instance.HidePanel("ModelLevelListPanel", true);
            showGamePanel();
        }
        else if (result == EnterGameResult.Last_Level_Not_Complete)
        {
            UIManager.instance.showAlertTip("上一关尚未通过，无法进入游戏！");
        }
        else if (result == EnterGameResult.Lock_Star)
        {
            UIManager.instance.showAlertTip("已获得星星数不足，无法开启本关卡！");
        }
        else if (result == EnterGameResult.Lock_Physical)
        {
            UIManager.instance.showAlertTip("体力不足，无法进入关卡！");
        }
    }

    private void resetTween()
    {
        usePhysicalAlphaTween.ResetToBeginning();
        usePhysicalPositionTween.ResetToBeginning();
        // Shows the stamina cost as a negative number, so a physicalPoint of 6 gives "-6". It then
        // hides the tip and enters the level the same way a successful entry does, but without
        // calling enterGame.
        usePhysicalPointLabel.text = "-" + message.physicalPoint;

        usePhysicalAlphaTween.gameObject.SetActive(false);
        UIManager.instance.HidePanel(Name, false);
        UIManager.instance.HidePanel("ModelLevelListPanel", true);
        showGamePanel();
    }

    void showGamePanel()
    {
        ModelLevelUIController.ModelLevelImpl.EnterModelLevel();
    }



    public void ClosePanel()
    {
        UIManager.instance.HidePanel(Name, false);
    }

    public void OnClickShowVIPButton()
    {
        // Stops the opening scale tween and snaps it to full size before the VIP panel opens, so
        // the panel is not left partly scaled.
        tweenScale.enabled = false;
        tweenScale.transform.localScale = Vector3.one;
        UI_VIPShowPanel.Show();
    }

    /// <summary>
    /// 显示角色属性面板
    /// </summary>
    public void ShowRolePropertyUI()
    {
        ModelLevelUIController.ModelLevelImpl.ShowRolePropertyUI();
    }


    //监听所有的Item个数变化的事件
    public void OnItemCountChange(object sender, GameEvent evt)
    {
        // Ignored while the panel's own object is inactive; otherwise the upgrade badge is
        // refreshed whatever the item id.
        if (!gameObject.activeSelf)
        {
            return;
        }
        var countEvt = ((ItemCountChangeEvent)evt);
        if ((int)countEvt.itemId == 950)
        {
            RefreshUpgradeCount();
        }
        else
        {
            RefreshUpgradeCount();
        }

    }


    void Awake()
    {
        // The prefab is loaded once here and reused by every Flush for both reward grids.
        Reward_Item_Prefab = Resources.Load("UI/ModelLevelUIPrefab/ModelLevelUI_RewardItem") as GameObject;
        // The static instance points to whichever panel ran Awake last.
        _instance = this;

        GameEventDispatcher.addListener("RolePropertyUpgradeEvent", OnRolePropertyUpgrade);
        GameEventDispatcher.addListener("ItemCountChangeEvent", OnItemCountChange);
    }

    public void OnRolePropertyUpgrade(object sender, GameEvent evt)
    {
        if (gameObject.activeSelf)
        {
            RefreshUpgradeCount();
        }
    }

    void OnDestroy()
    {
        // Removes the same handlers that Awake added, so the dispatcher stops calling this panel
        // once it is destroyed.
        GameEventDispatcher.removeListener("RolePropertyUpgradeEvent", OnRolePropertyUpgrade);
        GameEventDispatcher.removeListener("ItemCountChangeEvent", OnItemCountChange);
    }

    public static UI_ModelLevelShowPanel instance
    {
        get
        {
            return _instance;
        }
    }
    
}
