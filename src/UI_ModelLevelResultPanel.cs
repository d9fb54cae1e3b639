/*
 * Fills and animates the end-of-level result screen from the GameOverMessage in `message`. Flush
 * reads the star count to choose win or lose and fills the reward grids, VIP panel, target text
 * and experience slider, then starts showStarTween. That coroutine reveals the stars, the reward
 * items and the IsGet markers in timed steps. Each ShowStarBomb call counts one star, and after
 * the last one it either runs the per-star reward chain in showStarRewards or goes straight to
 * showPushPage. Update moves levelSlider toward sliderValue, which RefreshSlider and ShowSliderAni
 * set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UI_ModelLevelResultPanel : MonoBehaviour
{
	/// <summary>
	/// Key passed to UIManager.HidePanel when the panel closes.
	/// </summary>
	public const string Name = "ModelLevelResultPanel";
	public GameObject winSprite;

	public GameObject loseSprite;
	public UISprite wolIcon;
	public UISprite wolBac;

	public UISprite wolBac2;

	/// <summary>
	/// Indexed 0..starNumber-1 by showStarTween. OnEnable sets these to zero scale so their
	/// TweenScale can pop them in.
	/// </summary>
	public Transform[] starAndTarget;

	public Transform rewardGrid;

	/// <summary>
	/// UpdateStarConditionAndReward reads indices 0..2, so at least three entries are needed. Each
	/// entry must have "RewardList" and "IsGet" children, or Find returns null.
	/// </summary>
	public Transform[] starReward;

	public UILabel vipNameLabel;

	public UILabel vipNameNextLabel;

	public Transform vipRewardGrid;

	public Transform vipRewardNextGrid;
	public UISprite vipButton;

	public GameObject Star_Bomb_Prefab;
	public TweenScale vipButtonTweenScale;
	public UILabel targetLabel;

	public UISprite targetIcon;

	public UILabel nameLabel;

	public UILabel levelLabel;
	public UISlider levelSlider;

	public GameObject informationObj;

    public UI_CommonPushPanel pushPanel;

	/// <summary>
	/// Loaded from Resources in Awake and used as the item template for every reward grid.
	/// </summary>
	private GameObject Item_Prefab;

	/// <summary>
	/// True from OnEnable until showStarTween completes. UpdateVIPPanel passes it as the flag
	/// argument to AddItemToGridSetPosition.
	/// </summary>
	private bool firstPlay;
	/// <summary>
	/// Set when showGetVIPItem starts and cleared by UpdateVIPPanel. showInitPanel claims the VIP
	/// reward on close only while this is still false, so a reward already claimed by the button is
	/// not claimed again.
	/// </summary>
	[HideInInspector]
	public bool getNowLevelVIPReward;

	/// <summary>
	/// Target value for the slider animation in Update. A value of 1 marks a level-up that must
	/// fill the bar and then roll over.
	/// </summary>
	private float sliderValue;

    public GameObject towerSlider;

	public GameObject spFinger;

    public GameObject failRolePropertyFinger;

	public GameObject upgradeCountObj;
	public UILabel upgradeLabel;
    public TweenPosition starTrail;
	public TweenScale starTs;
	public GameObject[] trails;

	public GameObject electricRewardPanel;
	public UILabel[] electricCount;

	public GameObject BtnSaveReplay;
	public GameObject ForbiddenPanel;

	/// <summary>
	/// Set in Flush. When true, the tutorial finger is shown and the automatic push page and star
	/// reward chain are held back.
	/// </summary>
	bool fingerVisible;

    [HideInInspector]
    public bool showGifts;

    public float xShake = .5f;

    public float yShake = .5f;

    public float shakeTime = .3f;

    /// <summary>
    /// Counts ShowStarBomb calls since OnEnable and is compared against message.starNumber to
    /// detect the last star.
    /// </summary>
    int starIndex = 0;

    bool isSliderChange = false;

    /// <summary>
    /// Role level captured in Flush. ShowSliderAni compares against it to detect a level-up.
    /// </summary>
    int startLevel = 0;

    /// <summary>
    /// Cursor into message.Star_Reward for the showStarRewards chain. ShowStarBomb seeds it from
    /// hasGotNum, so stars counted before this result are skipped.
    /// </summary>
    int curStar = 0;

    public GameOverMessage message;

    private int hasGotNum = 0;

	public void OnEnable()
	{
        // Per-display state is reset here because the panel object is reused between results.
        starIndex = 0;
		firstPlay = true;
	    
		for (int i = 0; i < starAndTarget.Length; i++) {
			starAndTarget[i].localScale = Vector3.zero;
		}

        vipButtonTweenScale.ResetToBeginning();
        vipButtonTweenScale.enabled = true;

        starTrail.gameObject.SetActive(false);

        pushPanel.Init(PayPos.游戏结束);

		RefreshUpgradeCount();

		// On the Windows channel, recording is stopped and the save-replay button is shown. The
		// button is hidden on all other channels.
		if (GameDataManager.getCurrentChannel() == GameChannel.WINDOWS) {
			PaymentManager.instance.paymentSdk.StopPlayRec();
		}
		BtnSaveReplay.SetActive( GameDataManager.getCurrentChannel() == GameChannel.WINDOWS );

		// The activity value is added only while that activity is incomplete.
		if (!ActiveValueManager.instance.IsCompleteActivity(ActiveValueSrcID.FlowerLen)) {
			ActiveValueManager.instance.AddActivityValue(ActiveValueSrcID.FlowerLen);
		}
        hasGotNum = ModelLevelManager.instance.GetUILvelShowStar(ModelLevelManager.instance.CurLevelID);

		ModelLevelUIController.ModelLevelImpl.PushDoubleGiftBox(5);
	}

	public void OnClose()
	{
		showInitPanel();
	}

	/// <summary>
	/// Lerp factor is deltaTime*5. For example, at 0.02 s per frame the slider moves 10% of the
	/// gap, from 0.5 toward 1 to 0.55. Once within 0.03 of a full-bar target, level 30 and above
	/// pins the bar at full. Below that, the target becomes the new level's fraction, and the bar
	/// snaps to 0 so it fills from empty (a new fraction of 0.2 gives 1-0.2=0.8&gt;0.03). Any other
	/// target ends with RefreshSlider writing equal values, which stops the loop.
	/// </summary>
	void Update()
	{
		if(sliderValue != levelSlider.value)
		{
			isSliderChange = true;
            levelSlider.value = Mathf.Lerp(levelSlider.value, sliderValue, Time.deltaTime * 5f);
            if (Mathf.Abs(levelSlider.value - sliderValue) < 0.03f) {
                if (sliderValue == 1f) {
                    if (RolePropertyManager.instance.GetRoleLevel() >= 30) {
                        levelSlider.value = 1f;
                        sliderValue = 1f;
                    } else {
                        RolePropertyConfig config = RolePropertyManager.instance.GetRoleProperty(GameDataManager.getCurrentRoleId());
                        sliderValue = config.Experience / (float)config.GetLvelPropertyByLevel(config.GetRoleLevel()).experence;
                        if (1f - sliderValue > 0.03f) {
                            levelSlider.value = 0f;
                        }
                    }
                } else {
                    RefreshSlider();
                }
            }
		}
	}


    /// <summary>
    /// Rewinds both VIP grid slides and stops the running coroutines before hiding, so no animation
    /// keeps acting on the closed panel.
    /// </summary>
    public void showInitPanel()
    {
        (vipRewardGrid.parent.GetComponent<TweenPosition>()).enabled = false;
        (vipRewardNextGrid.parent.GetComponent<TweenPosition>()).enabled = false;
        (vipRewardGrid.parent.GetComponent<TweenPosition>()).ResetToBeginning();
        (vipRewardNextGrid.parent.GetComponent<TweenPosition>()).ResetToBeginning();
        if(!getNowLevelVIPReward)
            ModelLevelManager.instance.getVIPModelLevelReward();
        StopAllCoroutines();
        UIManager.instance.HidePanel(Name, false);
        ModelLevelUIController.ModelLevelImpl.GameOver();
    }

    /// <summary>
    /// Badge shows the role's one-key upgrade count and is hidden when that count is zero or less.
    /// </summary>
    void RefreshUpgradeCount()
    {
        int count = RolePropertyManager.instance.GetRoleProperty(GameDataManager.getCurrentRoleId()).GetOnekeyUpgradeCount();
        if (count > 0) {
            upgradeCountObj.SetActive(true);
            upgradeLabel.text = count.ToString();
        } else {
            upgradeCountObj.SetActive(false);
        }
    }

	/// <summary>
	/// Stops the button pulse at normal scale. A VIP player claims only if neither the sprite nor
	/// the flag shows a claim yet; a non-VIP player is sent to the VIP panel instead.
	/// </summary>
	public void OnClickGetVIPReward()
	{
		vipButtonTweenScale.enabled = false;
		vipButtonTweenScale.transform.localScale = Vector3.one;
		if (ModelLevelManager.instance.getPlayerVipLevel() > 0) {
			if (vipButton.spriteName != "gq_vipyilingqutext" && !getNowLevelVIPReward) {
				ModelLevelManager.instance.getVIPModelLevelReward();
				StartCoroutine(showGetVIPItem());
			}
		} else {
			OnClickUpdate();
		}
	}


    /// <summary>
    /// Opens the VIP panel only when a higher VIP level exists.
    /// </summary>
    public void OnClickUpdate()
	{
		if (VipManager.instance.hasNextLevel()) {
            UI_VIPShowPanel.Show();
		}
	}

	public void OnSaveReplay()
	{
		PaymentManager.instance.paymentSdk.SavePlayRec();
	}

	/// <summary>
	/// Must run after `message` is assigned, because every step below reads it.
	/// </summary>
	public void Flush()
	{
		// Any star counts as a win.
		bool isWin = message.starNumber > 0;
		// The finger appears only on a win at role level 1 before the role property view has been
		// touched.
		fingerVisible = ModelLevelManager.instance.RolePropertyTouchCount <= 0 && isWin && RolePropertyManager.instance.GetRoleLevel() == 1;
		showGifts = fingerVisible;
		spFinger.SetActive( fingerVisible );
		ModelLevelUIController.ModelLevelImpl.PlayGameResultVoice(isWin);
		startLevel = RolePropertyManager.instance.GetRoleLevel();
		// Push message type 1 is requested for a win and 2 for a loss. When one exists, it
		// replaces the information block.
		PushMessage pushMsg = ModelLevelUIController.ModelLevelImpl.GetPushMessage(ModelLevelManager.instance.CurLevelID, isWin ? 1 : 2);
        if (pushMsg != null) {
            informationObj.SetActive(false);
            pushPanel.gameObject.SetActive(true);
            pushPanel.pushMessage = pushMsg;
            pushPanel.ShowPushItemUI();
        } else {
            informationObj.SetActive(true);
            pushPanel.gameObject.SetActive(false);
        }
		UpdateWinOrLoseSprite();
		UpdateStarConditionAndReward();
		UpdateCompleteReward();
		UpdateVIPPanel();
		RefreLvelMessage();
        RefreshRolePropertyFinger();
        GameDataManager.setVal(G_DataType.CurrentModelLvStar, message.starNumber);
		StartCoroutine(showStarTween());
		ModelLevelUIController.ModelLevelImpl.SendGameOverLog(isWin);
		// Sets the slider and sliderValue to the same current value, so Update does not animate
		// until ShowSliderAni changes the target.
		RefreshSlider();

		// Stays up until showPushPage hides it.
		ForbiddenPanel.SetActive(!fingerVisible);
		// Losses go to the push page after 0.2 s. Wins reach it through ShowStarBomb and
		// showStarRewards.
		if(!isWin && !fingerVisible)
		{
			Invoke("showPushPage",.2f);
		}
	}

    /// <summary>
    /// Points the player at role properties only after failing a kill-enemy level.
    /// </summary>
    void RefreshRolePropertyFinger()
    {
        if (message.starNumber <= 0 && message.levelType == LevelType.KillEnemy) {
            failRolePropertyFinger.SetActive(true);
        } else {
            failRolePropertyFinger.SetActive(false);
        }
    }

    /// <summary>
    /// Fits the target icon to width 100 while keeping its aspect ratio. A native 200x50 sprite
    /// becomes 100x25.
    /// </summary>
    public void RefreLvelMessage()
    {
        targetLabel.text = message.target;
        targetIcon.spriteName = message.iconSprite;
        targetIcon.MakePixelPerfect();
        targetIcon.SetDimensions(100,(int)((float)targetIcon.height / (float)targetIcon.width * 100f));
    }

    /// <summary>
    /// Fraction is current experience over the experience needed for the current level, so 30 of
    /// 120 gives 0.25. Writing both the slider and its target ends any Update animation.
    /// </summary>
    public void RefreshSlider()
    {
        int curRoleId = GameDataManager.getCurrentRoleId();
        int curRoleLevel = RolePropertyManager.instance.GetRoleLevel();
        levelLabel.text = curRoleLevel.ToString();
        RolePropertyConfig config = RolePropertyManager.instance.GetRoleProperty(curRoleId);
        levelSlider.value = config.Experience / (float)config.GetLvelPropertyByLevel(config.GetRoleLevel()).experence;
        sliderValue = levelSlider.value;
        nameLabel.text = ItemManager.instance.GetItem(curRoleId).name;
    }

    /// <summary>
    /// Labels are filled in list order. The list must not be longer than electricCount, and labels
    /// past its end keep their previous text.
    /// </summary>
    public void ShowElectricPanel()
    {
        electricRewardPanel.SetActive(true);
        List<int> counts = ModelLevelUIController.ModelLevelImpl.GetElectricCounts();
        for (int i = 0; i < counts.Count; i++) {
            electricCount[i].text = counts[i].ToString();
        }
    }

    public void HideElectricPanel()
    {
        electricRewardPanel.SetActive(false);
    }

	/// <summary>
	/// If the role levelled since startLevel, the target of 1 makes Update fill the bar and roll
	/// over. startLevel is moved forward so the next call compares against the new level.
	/// </summary>
	public void ShowSliderAni()
	{
		starTrail.gameObject.SetActive(false);
        int curRoleId = GameDataManager.getCurrentRoleId();
        int curRoleLevel = RolePropertyManager.instance.GetRoleLevel();
		if (curRoleLevel > startLevel) {
			sliderValue = 1f;
			startLevel = curRoleLevel;
		} else {
			RolePropertyConfig config = RolePropertyManager.instance.GetRoleProperty(curRoleId);
			sliderValue = config.Experience / (float)config.GetLvelPropertyByLevel(config.GetRoleLevel()).experence;
		}
	}

    /// <summary>
    /// Runs as a callback chain, with each ShowStarReward calling back here. With hasGotNum=1 and
    /// starNumber=3, it shows Star_Reward[1], then Star_Reward[2], and then curStar=4 ends the
    /// chain at showPushPage.
    /// </summary>
    public void showStarRewards()
    {
        curStar++;
        if (curStar <= message.starNumber) {
            List<Item> StarReward = message.Star_Reward[curStar - 1];
            ModelLevelUIController.ModelLevelImpl.ShowStarReward(StarReward, new CallBack_Void(showStarRewards), 500);
            ModelLevelUIController.ModelLevelImpl.PlayStarRewardSound((curStar - 1));
        } else {
			showPushPage();
        }
    }

	private void showPushPage()
	{
		ForbiddenPanel.SetActive(false);
		ModelLevelUIController.ModelLevelImpl.PushPage(9);
		ModelLevelUIController.ModelLevelImpl.ShowLevelChests();
	}

    /// <summary>
    /// Banner tweens are replayed only if the component exists on the sprite.
    /// </summary>
    private void UpdateWinOrLoseSprite()
    {
        bool isWin = message.starNumber > 0;
        winSprite.SetActive(isWin);
        loseSprite.SetActive(!isWin);
		if (isWin) {
			TweenPosition winSpTP = winSprite.GetComponent<TweenPosition>();
			if (winSpTP != null) {
				winSpTP.ResetToBeginning();
				winSpTP.PlayForward();
			}
			TweenAlpha winSpTA = winSprite.GetComponent<TweenAlpha>();
			if (winSpTA != null) {
				winSpTA.ResetToBeginning();
				winSpTA.PlayForward();
			}
		} else {
			TweenAlpha loseSpTA = loseSprite.GetComponent<TweenAlpha>();
			TweenPosition loseSpTP = loseSprite.GetComponent<TweenPosition>();
			if (loseSpTA != null) {
				loseSpTA.ResetToBeginning();
				loseSpTA.PlayForward();
			}
			if (loseSpTP != null) {
				loseSpTP.ResetToBeginning();
				loseSpTP.PlayForward();
			}
		}
        wolBac.spriteName=wolBac2.spriteName = isWin ? "guanqia_successtitle_bg" : "guanqia_failedtitle_bg";
        wolIcon.spriteName = isWin ? "guanqia_dacheng_biaozhi" : "guanqia_weidacheng_biaozhi";
    }

	/// <summary>
	/// Builds one line per star from count and name, such as "5Gold 2Gem ". message.Star_Reward
	/// must hold at least three lists.
	/// </summary>
	private void UpdateStarConditionAndReward()
	{
		for (int i = 0; i < 3; i++) {
			string rewardListText = string.Empty;
			foreach (Item item in message.Star_Reward[i]) {
				rewardListText += item.Count + item.name + " ";
			}
			starReward[i].Find("RewardList").GetComponent<UILabel>().text = rewardListText;
		}
	}

	/// <summary>
	/// Old reward items are removed before the current rewardItems are added.
	/// </summary>
	private void UpdateCompleteReward()
	{
		rewardGrid.DeleteAllChild();
		rewardGrid.AddItemToGrid(Item_Prefab, message.rewardItems, true);
		rewardGrid.RefreshUIGrid();
	}

	/// <summary>
	/// Places the current VIP grid at x 0 and the next-level grid at x 800, which are the positions
	/// showGetVIPItem slides from.
	/// </summary>
	public void UpdateVIPPanel()
	{
		getNowLevelVIPReward = false;
		vipButtonTweenScale.ResetToBeginning();
		vipButtonTweenScale.PlayForward();
		vipRewardGrid.parent.localPosition = new Vector3(0, -365, 0);
		vipRewardNextGrid.parent.localPosition = new Vector3(800f, -365, 0);
		// The next-level grid and name are refreshed only when a higher VIP level exists.
		if (VipManager.instance.hasNextLevel()) {
			vipRewardNextGrid.DeleteAllChild();
			vipRewardNextGrid.AddItemToGridSetPosition(Item_Prefab, ModelLevelManager.instance.getModelLevelMessage().getVIPRewardByVIPLevel(VipManager.instance.getVipLevel() + 1), false, 150f);
			vipNameNextLabel.text = VipManager.instance.getVIPNameByLevel(VipManager.instance.getVipLevel() + 1);
		}
		vipRewardGrid.DeleteAllChild();
        // VIP level 0 shows the message's own VIP reward and level name instead of per-level data.
        List<Item> showList = VipManager.instance.getVipLevel() == 0 ? message.VIP_Reward : ModelLevelManager.instance.getModelLevelMessage().getVIPRewardByVIPLevel(VipManager.instance.getVipLevel());
        if (firstPlay)
            vipRewardGrid.AddItemToGridSetPosition(Item_Prefab, showList, true, 170f);
        else
            vipRewardGrid.AddItemToGridSetPosition(Item_Prefab, showList, false, 170f);
		vipNameLabel.text = VipManager.instance.getVipLevel() == 0 ? message.showLevelName : VipManager.instance.getVIPNameByLevel(VipManager.instance.getVipLevel());
	}

    /// <summary>
    /// A first touch after a win is counted, which keeps the finger from appearing on later
    /// results.
    /// </summary>
    public void ShowRoleAnalyse()
    {
		if (ModelLevelManager.instance.RolePropertyTouchCount <= 0 && message.starNumber > 0) {
			ModelLevelManager.instance.RolePropertyTouchCount++;
			spFinger.SetActive(false);
		}
        failRolePropertyFinger.SetActive(false);
        ModelLevelUIController.ModelLevelImpl.ShowRolePropertyUI();
    }

    /// <summary>
    /// Children are copied to an array first because AddChild appends clones to the same grid.
    /// Looping over childCount directly would also visit the clones.
    /// </summary>
    IEnumerator showGetVIPItem()
    {
        getNowLevelVIPReward = true;
        Transform[] vipRewardItems = new Transform[vipRewardGrid.transform.childCount];
        for (int i = 0; i < vipRewardGrid.transform.childCount; i++) {
            vipRewardItems[i] = vipRewardGrid.transform.GetChild(i);
        }
        for (int j = 0; j < vipRewardItems.Length; j++) {
            Transform tr = vipRewardItems[j];
            GameObject vipRewardItem = NGUITools.AddChild(vipRewardGrid.gameObject, tr.gameObject);
            // Each clone starts its move from its source item's position. The clones start 0.1 s
            // apart.
            vipRewardItem.GetComponent<TweenPosition>().from = tr.localPosition;
            vipRewardItem.GetComponent<TweenAlpha>().ResetToBeginning();
            vipRewardItem.GetComponent<TweenPosition>().ResetToBeginning();
            vipRewardItem.GetComponent<TweenAlpha>().PlayForward();
            vipRewardItem.GetComponent<TweenPosition>().PlayForward();
            yield return new WaitForSeconds(0.1f);
        }
        // Only when a higher VIP level exists do both grids slide, 0.5 s after the last clone.
        if (VipManager.instance.hasNextLevel()) {
            yield return new WaitForSeconds(0.5f);
            vipRewardGrid.parent.GetComponent<TweenPosition>().ResetToBeginning();
            vipRewardGrid.parent.GetComponent<TweenPosition>().PlayForward();
            vipRewardNextGrid.parent.GetComponent<TweenPosition>().ResetToBeginning();
            vipRewardNextGrid.parent.GetComponent<TweenPosition>().PlayForward();
        }
    }

    /// <summary>
    /// Each marker follows the first rule that holds. A marker under both starNumber and
    /// bestStarNum shows at once. With showTween, a marker under starNumber only animates after a
    /// 0.2 s wait. A marker under bestStarNum only shows; all others are hidden. With starNumber 3
    /// and bestStarNum 1, slot 0 shows at once and slots 1 and 2 animate.
    /// </summary>
    IEnumerator PlayIsGetTween(bool showTween)
    {
        for (int i = 0; i < starReward.Length; i++) {
            if (i < message.starNumber && i < message.bestStarNum) {
                starReward[i].Find("IsGet").gameObject.SetActive(true);
                continue;
            }
            if (i < message.starNumber && showTween) {
                starReward[i].Find("IsGet").gameObject.SetActive(true);
                LTStarAnima anim = starReward[i].Find("IsGet").GetComponent<LTStarAnima>();
                anim.startIntro(false);
                yield return new WaitForSeconds(0.2f);
            } else if (i < message.bestStarNum) {
                starReward[i].Find("IsGet").gameObject.SetActive(true);
            } else {
                starReward[i].Find("IsGet").gameObject.SetActive(false);
            }
        }
        if(showTween)
            Debug.Log("星星动画已结束！");
    }

    /// <summary>
    /// The first pass without animation hides markers that are earned only this round, so the final
    /// pass can animate them after the stars and items appear.
    /// </summary>
    IEnumerator showStarTween()
    {
        yield return StartCoroutine(PlayIsGetTween(false));

        for (int i = 0; i < message.starNumber; i++) {
			starAndTarget[i].localScale = Vector3.zero;
			starAndTarget[i].GetComponent<TweenScale>().ResetToBeginning();
			starAndTarget[i].GetComponent<TweenScale>().PlayForward();
            yield return new WaitForSeconds(0.1f);
        }
		yield return StartCoroutine(showItemsTween(rewardGrid));
		// showItemsTween already waits 0.1 s per child, so this wait doubles the gap before the
		// VIP grid.
		float vipTime = 0.1f * rewardGrid.childCount;
		yield return new WaitForSeconds(vipTime);
		yield return StartCoroutine(showItemsTween(vipRewardGrid));
        yield return new WaitForSeconds(0.1f * vipRewardGrid.childCount);
        yield return StartCoroutine(PlayIsGetTween(true));

		firstPlay = false;
    }

	IEnumerator showItemsTween(Transform grid)
	{
		for (int i = 0; i < grid.childCount; i++) {
			Transform child = grid.GetChild(i);
			child.GetComponent<TweenScale>().ResetToBeginning();
			child.GetComponent<TweenScale>().PlayForward();
			yield return new WaitForSeconds(0.1f);
		}
	}
    /// <summary>
    /// Each call handles one star: it spawns the effect, plays the sound for its index and shakes
    /// the panel.
    /// </summary>
    public void ShowStarBomb(Transform starTra)
    {
        starIndex++;
        UnityEngine.Object.Instantiate(Star_Bomb_Prefab, starTra.transform.position, Quaternion.identity);
        ModelLevelUIController.ModelLevelImpl.PlayStarReward((starIndex - 1));
        iTween.ShakePosition(gameObject, new Vector3(xShake, yShake, 0), shakeTime);
        // After the last star, the trail and the reward chain run only if this result beats the
        // stars already recorded for the level. Otherwise the method returns early and skips
        // GetStarReward for that last star.
        if (starIndex == message.starNumber) {
            int upShowNum = message.starNumber;
            if (upShowNum > ModelLevelManager.instance.GetUILvelShowStar(ModelLevelManager.instance.CurLevelID)) {
                starTrail.gameObject.SetActive(true);
                for (int i = 0; i < trails.Length; i++) {
                    // Trails are shown only for the stars earned, so two stars activate trails[0]
                    // and trails[1].
                    trails[i].SetActive(i < starIndex);
                }
                starTrail.ResetToBeginning();
                starTrail.PlayForward();

                starTs.ResetToBeginning();
                starTs.PlayForward();

                RefreshUpgradeCount();
                if (!fingerVisible) {
                    curStar = hasGotNum;
                    Invoke("showStarRewards", 0.4f);
                }
            } else {
				if (!fingerVisible) {
					Invoke("showPushPage", .2f);
				}
                return;
            }
        }
        // Passes the 1-based star index for every earlier star and for a new best last star.
        ModelLevelManager.instance.GetStarReward(starIndex);
    }

    /// <summary>
    /// Set by Awake, so the most recently awakened panel is the one returned.
    /// </summary>
    static UI_ModelLevelResultPanel _instance;

    public static UI_ModelLevelResultPanel instance
    {
        get { return _instance; }
    }

    void Awake()
    {
		Item_Prefab = Resources.Load("UI/ModelLevelUIPrefab/ModelLevelUI_RewardItem") as GameObject;
        _instance = this;
        // Listeners stay registered while the panel is hidden; the handlers check activeSelf
        // themselves.
        GameEventDispatcher.addListener("ItemCountChangeEvent", OnItemCountChange);
        GameEventDispatcher.addListener("RolePropertyUpgradeEvent", OnRolePropertyUpgrade);
    }

    public void OnItemCountChange(object sender, GameEvent evt)
    {
        if (!gameObject.activeSelf)
            return;
        ItemCountChangeEvent itemEvt = (ItemCountChangeEvent)evt;
        // Item id 950 also refreshes the experience slider. Every other item refreshes only the
        // upgrade badge.
        if ((int)itemEvt.itemId == 950) {
            RefreshSlider();
            RefreshUpgradeCount();
        } else {
            RefreshUpgradeCount();
        }
    }

    public void OnRolePropertyUpgrade(object sender, GameEvent evt)
    {
        if (!gameObject.activeSelf)
            return;
        RefreshUpgradeCount();
    }

    /// <summary>
    /// Unregisters both handlers so the dispatcher does not call into a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        GameEventDispatcher.removeListener("ItemCountChangeEvent", OnItemCountChange);
        GameEventDispatcher.removeListener("RolePropertyUpgradeEvent", OnRolePropertyUpgrade);
    }
}
