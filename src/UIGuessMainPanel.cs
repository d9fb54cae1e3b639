/*
 * Runs a guess-big-or-small game. init takes the config index from UIGuessManager and parses that
 * config's comma-separated chance list into one star per level. It restores the saved level from
 * PlayerUtils when the config stores stars, then fills the reward, cost, top, alert and big-win
 * widgets. Each big/small click spends the use item and rolls 0–99 against the current level's
 * chance. It then either advances a level or records a loss, and DoTouchDown plays sounds and
 * returns to Choosing. guessState, guessResult and gamePause are shared by the click handlers, the
 * coroutines and Update, which ticks counters, flashes button edges and queues broadcast messages
 * every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIGuessMainPanel : MonoBehaviour
{
    public const string Name = "UIGuessMainPanel";
    /// <summary>
    /// Assigned in Awake, so it holds the most recently awoken panel; SharedGuessTheSizeMain
    /// returns it.
    /// </summary>
    public static UIGuessMainPanel instance;

    private UIGuessManager m_UIGuessMgr;

    /// <summary>
    /// Index into m_UIGuessMgr.guessConfigList, copied from guessCfgId in init, and part of every
    /// PlayerUtils key this panel saves.
    /// </summary>
    private int guessConfigId;//当前加载的活动的配置文件id

    public int rewarditemshowimgsize=200;//小五星中间的奖励物品缩略图大小

    /// <summary>
    /// One entry per star, in level order. A guess at level n succeeds when a 0–99 roll is &lt;=
    /// entry n. An entry of 30 therefore wins on 31 of the 100 values, and 100 or more always wins.
    /// </summary>
    private List<int> guesschanceList;//每个小格子上的出现成功的机率

    /// <summary>
    /// Number of levels already passed, from 0 to guesschanceList.Count. Stars with index below it
    /// show yellow, and reaching Count is a BigWin.
    /// </summary>
    private int curlevel;

    public GameObject fivestarObj;//小五星对应的parent

    public FivestarsDir fivestarsDir;//小五星的排列方向

    public BigOrSmallButton m_BigButton;

    public BigOrSmallButton m_SmallButton;

    public GameObject StartButtonObj;

    /// <summary>
    /// Length, in frames, of one DoEdgeFlash cycle; the big edge is lit for the first half and the
    /// small edge for the second.
    /// </summary>
    public int EdgeFlashSpeed;

    private int flashcount;//计数用

    public GameObject JiangLiFanBeiObj;//中间翻倍的提示奖励

    public GameObject DeFenQingLingObj;//得分清零

    public GuessRewardInfo m_RewardInfo;

    public GuessCostInfo m_CostInfo;

    public GuessTopInfo m_TopInfo;

    public Text PlayerInfo;

    public GuessAlertPanel m_AlertPanel;

    public GuessWinPanel m_BigWinPanel;

    public GuessRefreshLine m_RefreshLine;

    /// <summary>
    /// Diamonds charged by OnRefreshClick before the reward config is swapped.
    /// </summary>
    public int RefreshCostNum;//刷新所消耗的

    public GuessBroadCastPanel m_BroadCastPanel;

    /// <summary>
    /// Filled by DoBroadCast when its countdown expires, and drained one message at a time whenever
    /// the broadcast panel is inactive.
    /// </summary>
    private Queue<string> broadcastInfos = new Queue<string>();

    [HideInInspector]
    public bool gamePause = false;

    [HideInInspector]
    public GuessState guessState;

    [HideInInspector]
    public GuessResult guessResult;

    public int PaoMaDengSpeed;

    [HideInInspector]
    public int paomadengcount = 0;

    public int PuKePaiSpeed;

    [HideInInspector]
    public int pukepaicount = 0;

    /// <summary>
    /// Drawn when entering Choosed: 6–10 when the big button wins or the small button loses, 1–5
    /// otherwise, since the integer Random.Range excludes its upper bound.
    /// </summary>
    [HideInInspector]
    public int randNumber;

    [HideInInspector]
    public int score = 0;

    /// <summary>
    /// Read by name in OnBigOrSmallClick and ChangeGuessState but never assigned in this class, so
    /// it has to point at the clicked button before a guess is handled.
    /// </summary>
    [HideInInspector]
    public Button curbtn;

    public bool UseHitwave;

    public bool useShakeScreen;

    public float ShakeScreenConfig_x;

    public float ShakeScreenConfig_y;

    public float ShakeScreenConfig_time;

    /// <summary>
    /// Seconds until the next generated broadcast message; it only counts down while broadcasting
    /// is enabled and the network is reachable.
    /// </summary>
    private float BroadCastDaoJiShi=0;//播报的倒计时

    /// <summary>
    /// Shakes this panel's GameObject with iTween using the configured x/y amplitude and duration;
    /// does nothing when useShakeScreen is off.
    /// </summary>
    public void ShakeScreen()
    {
        if (useShakeScreen)
        {
            iTween.ShakePosition(this.gameObject, new Vector3(ShakeScreenConfig_x, ShakeScreenConfig_y, 0f), ShakeScreenConfig_time);
        }
    }

    /// <summary>
    /// 获取管理器的单实例
    /// </summary>
    /// <returns></returns>
    public static UIGuessMainPanel SharedGuessTheSizeMain()
    {
        return instance;
    }

    /// <summary>
    /// Runs before Start, so instance and m_UIGuessMgr exist before init reads the manager's config
    /// list.
    /// </summary>
    void Awake()
    {
        instance = this;
        m_UIGuessMgr = UIGuessManager.SharedUIGuessManager();

    }

    void Start()
    {
        // State is set before init so ReSetButtons shows the start button and hides big/small.
        ChangeGuessState(GuessState.ChooseStart);
        init();

        // A single-reward config whose reward the player already owns is swapped straight away for
        // another config.
        if (ItemManager.instance.GetItem(m_UIGuessMgr.guessConfigList[guessConfigId].rewarditem_id).Count>0&&m_UIGuessMgr.guessConfigList[guessConfigId].ifsingle.Equals("Y"))
        {
            RefreshRewardItem();
        }

        // The first broadcast comes after a random delay between 0 and BroadCast_MaxTime.
        BroadCastDaoJiShi = Random.Range(0, m_UIGuessMgr.BroadCast_MaxTime);
    }

    /// <summary>
    /// Rebuilds the whole panel from the config at guessCfgId. Start calls it, as do
    /// DoRefreshRewardItem after a swap and OnBigWinOKClick for non-single configs.
    /// </summary>
    private void init()
    {
        ReSetButtons();
        paomadengcount = 0;
        pukepaicount = 0;
        gamePause = false;
        // Has to be set before any of the config lookups below.
        guessConfigId = m_UIGuessMgr.guessCfgId;

        // Example: "30,50,70" gives three stars with chances 30, 50 and 70. int.Parse throws on an
        // empty or non-numeric entry.
        string[] chanceTexts = m_UIGuessMgr.guessConfigList[guessConfigId].chances.Split(',');
        guesschanceList = new List<int>();
        for (int i = 0; i < chanceTexts.Length; i++)
        {
            guesschanceList.Add(int.Parse(chanceTexts[i]));
        }//读取每个小格子上出现成功的机率

        CreateFiveStars(guesschanceList.Count,fivestarsDir);//根据成功的机率列表以及选择的布局方向创建小五星


        if (m_UIGuessMgr.guessConfigList[guessConfigId].ifsavestars.Equals("Y"))//如果外部配置为需要存储当前猜的等级
        {
            // Saved under "GuessManager.<id>". A missing value reads as "-1", and any negative
            // value is clamped to level 0.
            curlevel = int.Parse(PlayerUtils.GetString("GuessManager." + guessConfigId, "-1"));
            if (curlevel < 0)
                curlevel = 0;
        }
        else
        {
            curlevel = 0;
        }
        RefreshFiveStars(curlevel);//根据当前等级刷新小五星的状态，黄色星星代表已猜过，红色及灰色代表未猜过
        RefreshRewardInfo();

        // Cost area shows the use item's sprite and the amount charged per guess.
        ImageUtil.SetSprite(m_CostInfo.daibi_sprite, ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].use_itemid).spriteName);
        m_CostInfo.daibi_num.text = "" + m_UIGuessMgr.guessConfigList[guessConfigId].use_itemnum;

        RefreshTopInfo();

        m_AlertPanel.AlertPanelObj.SetActive(false);
        // The lose line of the alert shows the item and amount that OnAlertContinueClick charges.
        m_AlertPanel.SecondLine_Lose.ContinueNum.text = "" + m_UIGuessMgr.guessConfigList[guessConfigId].coutinue_itemnum;
        ImageUtil.SetSprite(m_AlertPanel.SecondLine_Lose.daibi_Sprite, ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].continue_itemid).spriteName);

        // The big-win panel is prepared hidden; ShowBigWinPanelObj only has to activate it.
        ImageUtil.SetSprite(m_BigWinPanel.RewardItem_sprite, ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].rewarditem_id).spriteName);
        m_BigWinPanel.RewardItemName.text = ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].rewarditem_id).name;
        m_BigWinPanel.BigWinPanelObj.SetActive(false);

        m_RefreshLine.daibi_num.text = "" + RefreshCostNum;

        
    }

    /// <summary>
    /// 刷新中间的一整块提示区域
    /// </summary>
    private void RefreshRewardInfo()
    {
        // Shows the number of stars, which equals the number of levels to clear for the reward.
        m_RewardInfo.NumLabel.text = "" + guesschanceList.Count;//刷新增加的收益
        m_RewardInfo.RewardName.text = ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].rewarditem_id).name;//刷新奖励道具的名字
        ImageUtil.SetSprite(m_RewardInfo.RewardItem, ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].rewarditem_id).spriteName);//刷新奖励道具
        // Native size and unit scale are restored first, so scales from an earlier reward don't
        // compound.
        m_RewardInfo.RewardItem.SetNativeSize();
        m_RewardInfo.RewardItem.transform.localScale=Vector3.one;
        // Each axis is fitted on its own. A 400×100 sprite with a size of 200 gets x scale 0.5 and
        // y scale 1, so the aspect ratio can change.
        if (m_RewardInfo.RewardItem.preferredWidth > rewarditemshowimgsize)
        {
            float fitScale = ((float)rewarditemshowimgsize) / m_RewardInfo.RewardItem.preferredWidth;
            m_RewardInfo.RewardItem.transform.localScale = new Vector3(fitScale, m_RewardInfo.RewardItem.transform.localScale.y, m_RewardInfo.RewardItem.transform.localScale.z);
        }
        if (m_RewardInfo.RewardItem.preferredHeight > rewarditemshowimgsize)
        {
            float fitScale = ((float)rewarditemshowimgsize) / m_RewardInfo.RewardItem.preferredHeight;
            m_RewardInfo.RewardItem.transform.localScale = new Vector3(m_RewardInfo.RewardItem.transform.localScale.x, fitScale, m_RewardInfo.RewardItem.transform.localScale.z);
        }
        // Restores full alpha after DoRefreshRewardItem has faded the image out.
        m_RewardInfo.RewardItem.GetComponent<Image>().color=new Color(1,1,1,1);
    }

    /// <summary>
    /// 刷新最上面一块当前的玩家的钻石数目等
    /// </summary>
    private void RefreshTopInfo()
    {
        // Shows diamond and use-item counts; callers run it again after any spend.
        ImageUtil.SetSprite(m_TopInfo.daibiInfo_1.daibi_sprite, ItemManager.instance.GetItem(ItemID.Diamond).spriteName);
        m_TopInfo.daibiInfo_1.daibi_num.text = "" + ItemManager.instance.GetItem(ItemID.Diamond).Count;
        
        ImageUtil.SetSprite(m_TopInfo.daibiInfo_2.daibi_sprite, ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].use_itemid).spriteName);
        m_TopInfo.daibiInfo_2.daibi_num.text = "" + ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].use_itemid).Count;
    }

    /// <summary>
    /// 创建猜的等级对应提示的五角星，根据传入的fCount参数
    /// </summary>
    /// <param name="fCount">需要创建的可以获取兑换道具的数目</param>
    /// <param name="dir">五星的排列方向</param>
    private void CreateFiveStars(int fCount,FivestarsDir dir)
    {
        // Old stars are removed before new ones are built, so a rebuilt config never keeps extra
        // stars.
        foreach (Transform tr in fivestarObj.transform)
        {
            Destroy(tr.gameObject);
        }
        // Destroy takes effect at the end of the frame: detached now, so RefreshFiveStars finds only the new stars.
        fivestarObj.transform.DetachChildren();

        // Spacing between star centres, in local units.
        float width = 40f;//五星的宽度

        if (dir == FivestarsDir.Horizontally)
        {
            // Centres the row on the parent. For 3 stars, start = -60 + 20 = -40, giving positions
            // -40, 0 and 40.
            float startPos = -(fCount * width / 2f) + width / 2;//五角星的起始位置

            for (int i = 0; i < fCount; i++)
            {
                // Loads the FiveStar prefab from Resources for every star.
                GameObject newFiver = (GameObject)Instantiate(Resources.Load("FiveStar", typeof(GameObject)));
                newFiver.transform.parent = fivestarObj.transform;
                // RefreshFiveStars finds stars by this exact name.
                newFiver.name = "FiveStar_" + i;
                newFiver.transform.localScale = Vector3.one;
                newFiver.transform.localPosition = new Vector3(startPos + width * i, 0f, 0f);
            }
        }
        else
        {
            // Same centring as the horizontal branch, but along y, so star 0 gets the lowest y.
            float startPos = -(fCount * width / 2f) + width / 2;//五角星的起始位置

            for (int i = 0; i < fCount; i++)
            {
                GameObject newFiver = (GameObject)Instantiate(Resources.Load("FiveStar", typeof(GameObject)));
                newFiver.transform.parent = fivestarObj.transform;
                newFiver.name = "FiveStar_" + i;
                newFiver.transform.localScale = Vector3.one;
                newFiver.transform.localPosition = new Vector3(0f, startPos + width * i, 0f);
            }
        }
    }

    /// <summary>
    /// 根据当前的等级来刷新所有的五角星的状态，黄色代表已经猜中过，红色和灰色代表还未猜过(红色代表最高级)
    /// </summary>
    /// <param name="clevel">当前玩家猜的层次</param>
    private void RefreshFiveStars(int clevel)
    {
        for (int i = 0; i < guesschanceList.Count; i++)
        {
            // Expects the stars built by CreateFiveStars; a missing child makes star null and the
            // next line throw.
            Transform star = fivestarObj.transform.Find("FiveStar_" + i);//描述当前遍列到的五角星对象

            GameObject yellowfivestar = star.Find("YellowFiveStar").gameObject;//五角星上小黄星的对象
            GameObject blackfivestar = star.Find("BlackFiveStar").gameObject;//五角星上小黑星的对象
            // With clevel 2 and four stars, stars 0 and 1 show yellow and stars 2 and 3 don't.
            if (i >= clevel)
            {
                yellowfivestar.SetActive(false);
            }
            else
            {
                yellowfivestar.SetActive(true);
            }

        }
    }

    /// <summary>
    /// 点击活动主界面上开始按钮时调用
    /// </summary>
    public void OnStartClick()
    {
        // Swaps the start button for the two guess buttons; Choosing enables edge flashing and
        // lets clicks through.
        StartButtonObj.SetActive(false);
        m_BigButton.ButtonObj.SetActive(true);
        m_SmallButton.ButtonObj.SetActive(true);
        ChangeGuessState(GuessState.Choosing);

        if (m_UIGuessMgr.guessConfigList[guessConfigId].ifsavestars.Equals("Y"))//需要存储当前猜的等级
        {
            // A "Lose" record at this level means the last loss here was not paid off, so the lose
            // alert reopens and its continue charge applies again.
            string loseRecord = PlayerUtils.GetString("GuessManager." + guessConfigId + "." + curlevel, "-1");
            if (loseRecord.Equals("Lose"))
            {
                ShowAlertPanelObj("Lose");
            }
        }
    }

    void OnEnable()
    {
    }

    /// <summary>
    /// 点击时播放冲击波特效
    /// </summary>
    IEnumerator DoClickHitwave()
    {
        // Spawns the particle effect at the panel's centre and destroys it after the system's
        // duration.
        GameObject hitwave = (Instantiate(Resources.Load("Hitwave1", typeof(ParticleSystem))) as ParticleSystem).gameObject;
        hitwave.transform.parent = this.gameObject.transform;
        hitwave.transform.localScale = Vector3.one;
        hitwave.transform.localPosition = Vector3.zero;
        //将世界坐标系转换为UI中的坐标系
        Vector2 hitpoint = Vector3.zero;
        Vector2 centerOffset = new Vector3(hitpoint.x - (float)Screen.width / 2, hitpoint.y - (float)Screen.height / 2);
        Vector2 hitpointinui = new Vector2(centerOffset.x / ((float)Screen.width), centerOffset.y / ((float)Screen.height));

        yield return new WaitForSeconds(hitwave.GetComponent<ParticleSystem>().duration);

        Destroy(hitwave.gameObject);
    }

        /// <summary>
        ///点击了猜大或猜小调用的方法
        /// </summary>
        public void OnBigOrSmallClick()
    {
        // Ignores clicks while a result is being shown.
        if (guessState == GuessState.Choosed)
            return;

        // Ignored while PaoMaDengsBegin reports its sequence is still running.
        if(PaoMaDengsBegin.SharedPaoMaDengsBegin().doingPaoMaDengsBegin)
            return;

        // Without enough of the use item the click does nothing; no message is shown.
        int daibi = ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].use_itemid).Count;
        int daibicost = m_UIGuessMgr.guessConfigList[guessConfigId].use_itemnum;
        if (daibi < daibicost)
        {
            return;
        }//首先判断当前道具是否还足够

        int cchance = guesschanceList[curlevel];//当前格子的机率
        // Integer roll from 0 to 99, compared inclusively with the level's chance.
        int rnumber = UnityEngine.Random.Range(0, 100);//100以内的随机数
        Handheld.Vibrate();
        if (UseHitwave)
        {
            StartCoroutine(DoClickHitwave());
        }

        bool ChangeCur = false;
        if (rnumber <= cchance)
        {
            ChangeCur = true;
            if (curlevel + 1 == guesschanceList.Count)
            {
                if (m_UIGuessMgr.guessConfigList[guessConfigId].fromserver.Equals("Y"))
                {

                }
            }
        }

        if (ChangeCur)
        {
            curlevel++;
            RefreshFiveStars(curlevel);
            if (m_UIGuessMgr.guessConfigList[guessConfigId].ifsavestars.Equals("Y"))
            {
                PlayerUtils.Save("GuessManager." + guessConfigId, curlevel);
            }
            

            // On a win the clicked button keeps its edge lit and the other button is hidden.
            if (curbtn.name.Equals(m_BigButton.ButtonObj.name))
            {
                m_BigButton.EdgeSprite.gameObject.SetActive(true);
                m_SmallButton.ButtonObj.SetActive(false);
            }
            else
            {
                m_SmallButton.EdgeSprite.gameObject.SetActive(true);
                m_BigButton.ButtonObj.SetActive(false);
            }

            JiangLiFanBeiObj.SetActive(true);

            // Example: with five chances, the fifth success raises curlevel to 5, which equals
            // Count.
            if (curlevel == guesschanceList.Count)//如果最后一个新的等级等于最大值说明达到了极限胜利
            {
                guessResult = GuessResult.BigWin;
                // Saved progress goes back to level 0 whether or not the config stores stars, and
                // exactly one reward item is granted.
                PlayerUtils.Save("GuessManager." + guessConfigId, 0);
                ItemManager.instance.AddItem(m_UIGuessMgr.guessConfigList[guessConfigId].rewarditem_id, 1);
                if (m_UIGuessMgr.guessConfigList[guessConfigId].fromserver.Equals("Y"))
                { 

                }

            }
            else
            {
                guessResult = GuessResult.Win;
            }
            StartCoroutine(DoTouchDown("Win"));
        }
        else
        {
            // Marks this level as lost, so OnStartClick reopens the lose alert until
            // OnAlertContinueClick clears the mark.
            if (m_UIGuessMgr.guessConfigList[guessConfigId].ifsavestars.Equals("Y"))
            {
                PlayerUtils.Save("GuessManager." + guessConfigId + "." + curlevel, "Lose");
            }
            
            guessResult = GuessResult.Lose;
            // The score-cleared hint plays and the doubling hint's animation stops.
            DeFenQingLingObj.SetActive(true);
            JiangLiFanBeiObj.GetComponent<Animation>().Stop();
            DeFenQingLingObj.GetComponent<Animation>().Play("fanbeiorqingling");

            // The clicked button dims to half alpha. The other button shows only its edge, marking
            // the side that would have won.
            if(curbtn.name.Equals(m_BigButton.ButtonObj.name))
            {
                m_BigButton.EdgeSprite.gameObject.SetActive(false);
                m_BigButton.MainSprite.color = new Color(1, 1, 1, 0.5f);
                m_SmallButton.EdgeSprite.gameObject.SetActive(true);
                m_SmallButton.MainSprite.gameObject.SetActive(false);
            }
            else
            {
                m_SmallButton.EdgeSprite.gameObject.SetActive(false);
                m_SmallButton.MainSprite.color = new Color(1, 1, 1, 0.5f);
                m_BigButton.EdgeSprite.gameObject.SetActive(true);
                m_BigButton.MainSprite.gameObject.SetActive(false);
            }
            ShutDownAllPaoMaDeng();

            StartCoroutine(DoTouchDown("Lose"));
        }

        // Entered after guessResult is set, because ChangeGuessState picks randNumber from it. The
        // cost below is charged on both win and loss.
        ChangeGuessState(GuessState.Choosed);
        ItemManager.instance.UseItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].use_itemid, daibicost);
        RefreshTopInfo();
    }

    /// <summary>
    /// Waits for the touch-down clip to finish, plays the win or lose clip, and then settles the
    /// round according to guessResult.
    /// </summary>
    IEnumerator DoTouchDown(string result)
    {
        GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().playAudio(GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().mGuessTouchDownOgg);
        yield return new WaitForSeconds(GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().mGuessTouchDownOgg.length);
        if(result.Equals("Win"))
        {
            GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().playAudio(GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().mGuessWinOgg);
        }
        else
        {
            GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().playAudio(GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().mGuessLoseOgg);
        }

        switch (guessResult)
        {
            // The lose alert pauses the game; the buttons are reset and play returns to Choosing,
            // so the buttons stay visible.
            case GuessResult.Lose:
                {
                    ShowAlertPanelObj("Lose");
                    ReSetButtons();
                    ChangeGuessState(GuessState.Choosing);
                }
                break;
            case GuessResult.Win:
                {
                    ReSetButtons();
                    ChangeGuessState(GuessState.Choosing);
                }
                break;
            // BigWin opens the big-win panel; OnBigWinOKClick then starts the next config or
            // round.
            case GuessResult.BigWin:
                {
                    ShowBigWinPanelObj();
                    ReSetButtons();
                    ChangeGuessState(GuessState.Choosing);
                }
                break;
           }

        yield return null;
    }

    /// <summary>
    /// Pauses Update until OnBigWinOKClick closes the panel.
    /// </summary>
    void ShowBigWinPanelObj()
    {
        gamePause = true;
        m_BigWinPanel.BigWinPanelObj.SetActive(true);
    }

    public void OnBigWinOKClick()
    {
        gamePause = false;
        if (m_UIGuessMgr.guessConfigList[guessConfigId].fromserver.Equals("Y"))
        {

        }
        // Single configs move to a different reward through the refresh coroutine. Others restart
        // the same config, with the start button shown again because the state is ChooseStart
        // before init.
        if(m_UIGuessMgr.guessConfigList[guessConfigId].ifsingle.Equals("Y"))
        {
            RefreshRewardItem();
        }
        else
        {
            ChangeGuessState(GuessState.ChooseStart);
            init();
        }
        
        m_BigWinPanel.BigWinPanelObj.SetActive(false);
    }

    /// <summary>
    /// 显示警告对话框上面的所有内容，根据传入的参数不同显示不同的面板
    /// </summary>
    void ShowAlertPanelObj(string type)
    {
        gamePause = true;
        // Example: five chances at level 2 leaves 3 stars still needed.
        int cursurplusstarnum = (guesschanceList.Count - curlevel);//当前还可以猜中的星星个数
        m_AlertPanel.FirstLine.NeedStarNum.text = "" + cursurplusstarnum;//需要猜中的星星个数

        string itemname = ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.guessConfigList[guessConfigId].rewarditem_id).name;
        // A null item name is shown as empty text.
        m_AlertPanel.FirstLine.RewardItemName.text = (itemname == null ? "" : itemname);//需要换取的道具的名字

        // "Lose" shows the paid-continue line and "Exit" shows the exit line; any other type
        // leaves both as they were.
        if (type.Equals("Lose"))
        {
            m_AlertPanel.SecondLine_Exit.SetActive(false);
            m_AlertPanel.SecondLine_Lose.SecondLine_LoseObj.SetActive(true);
        }
        else if (type.Equals("Exit"))
        {
            m_AlertPanel.SecondLine_Exit.SetActive(true);
            m_AlertPanel.SecondLine_Lose.SecondLine_LoseObj.SetActive(false);
        }
        // The hint line tells the player whether progress is kept, following the config's
        // ifsavestars flag.
        if (m_UIGuessMgr.guessConfigList[guessConfigId].ifsavestars.Equals("Y"))
        {
            m_AlertPanel.HintLine.SaveLabel.gameObject.SetActive(true);
            m_AlertPanel.HintLine.NotSaveLabel.gameObject.SetActive(false);
        }
        else
        {
            m_AlertPanel.HintLine.SaveLabel.gameObject.SetActive(false);
            m_AlertPanel.HintLine.NotSaveLabel.gameObject.SetActive(true);
        }
        m_AlertPanel.AlertPanelObj.SetActive(true);
    }

    /// <summary>
    /// 关闭掉所有的跑马灯显示
    /// </summary>
    void ShutDownAllPaoMaDeng()
    {
        // Calls ResetColor on every lamp in PaoMaDengsBegin's list.
        for (int i = 0; i < PaoMaDengsBegin.SharedPaoMaDengsBegin().PaoMaDengs.Count; i++)
        {
            PaoMaDengsBegin.SharedPaoMaDengsBegin().PaoMaDengs[i].GetComponent<PaoMaDeng>().ResetColor();
        }
    }

    /// <summary>
    /// 刷新猜中的物品
    /// </summary>
    public void OnRefreshClick()
    {
        // Blocked while a guess result is pending or a swap is running. Diamonds are spent before
        // the swap starts.
        if (guessState == GuessState.Choosed || guessState == GuessState.Refreshing)
            return;

        // Without enough diamonds the click does nothing.
        if (ItemManager.instance.GetItem(ItemID.Diamond).Count < RefreshCostNum)
        {
            return;
        }//首先判断当前道具是否还足够

        ItemManager.instance.UseItem(ItemID.Diamond, RefreshCostNum);

        RefreshRewardItem();
    }

    private void RefreshRewardItem()
    {
        StartCoroutine(DoRefreshRewardItem());
    }

    /// <summary>
    /// Fades the reward image, picks a different config of the current competition version, saves
    /// its id, and rebuilds the panel from it.
    /// </summary>
    IEnumerator DoRefreshRewardItem()
    {
        // Refreshing blocks further refresh clicks until init has run.
        ChangeGuessState(GuessState.Refreshing);
        yield return null;
        // Alpha drops by 0.03 per frame, so from 1 the fade takes about 33 frames.
        while (m_RewardInfo.RewardItem.color.a > 0.03)
        {
            float a = m_RewardInfo.RewardItem.color.a;
            m_RewardInfo.RewardItem.color = new Color(1, 1, 1, a - 0.03f);
            yield return null;
        }
        int curbasicrefreshid = guessConfigId;


        // Candidates are list indexes other than the current config's, leaving out single configs
        // whose reward the player already owns.
        int size = m_UIGuessMgr.curcompetition_version_guessconfigList.Count;
        List<int> candidates = new List<int>();
        for (int i = 0; i < size; i++)
        {
            if (m_UIGuessMgr.curcompetition_version_guessconfigList[i].id == curbasicrefreshid)
                continue;

            if (m_UIGuessMgr.curcompetition_version_guessconfigList[i].ifsingle.Equals("Y") &&
                ItemManager.instance.GetItem((ItemID)m_UIGuessMgr.curcompetition_version_guessconfigList[i].rewarditem_id).Count > 0)
                continue;

            candidates.Add(i);
        }
        // With no other candidate, the current config is picked again.
        if (candidates.Count == 0)
        {//没有当前刷新后的卡片包含新的奖励物品
            candidates.Add(m_UIGuessMgr.curcompetition_version_guessconfigList.FindIndex(c => c.id == curbasicrefreshid));
        }
        int pick = Random.Range(0, candidates.Count);
        // The chosen id is saved for this competition version, and m_UIGuessMgr.init is run for
        // that version before this panel's init reads guessCfgId again.
        PlayerUtils.Save("GuessCompetitionVersion." + m_UIGuessMgr.curCompetition_version, "" + m_UIGuessMgr.curcompetition_version_guessconfigList[candidates[pick]].id);

        m_UIGuessMgr.init(m_UIGuessMgr.curCompetition_version);

        ChangeGuessState(GuessState.ChooseStart);
        init();
        yield return null;
    }

    //改变当前状态
    void ChangeGuessState(GuessState newState)
    {
        guessState = newState;
        // Every state change restarts the card counter.
        pukepaicount = 0;
        switch (newState)
        {
            case GuessState.ChooseStart:
                {

                }
                break;
            case GuessState.Choosing:
                {
                    // Both result hints are hidden for the next guess.
                    JiangLiFanBeiObj.SetActive(false);
                    DeFenQingLingObj.SetActive(false);
                }
                break;
            case GuessState.Choosed:
                {
                    if (guessResult == GuessResult.Lose)
                    {
                        // Matches against the literal name "BigButton", unlike the click handler,
                        // which compares with m_BigButton.ButtonObj.name.
                        if (curbtn.name.Equals("BigButton"))
                        {
                            randNumber = Random.Range(1, 6);
                        }
                        else
                        {
                            randNumber = Random.Range(6, 11) ;
                        }
                    }
                    else
                    {
                        if (curbtn.name.Equals("BigButton"))
                        {
                            randNumber = Random.Range(6, 11);
                        }
                        else
                        {
                            randNumber = Random.Range(1, 6);
                        }
                    }
                }
                break;
        }
    }

    /// <summary>
    /// 点击最上角的关闭按钮调用
    /// </summary>
    public void OnCloseClick()
    {
        // Shows the exit alert, which pauses the game.
        ShowAlertPanelObj("Exit");
    }

    /// <summary>
    /// 在弹出的警告对话框上面点击了关闭按钮调用
    /// </summary>
    public void OnAlertExitClick()
    {
        // Closes this panel through GameHelper using its Name constant.
        GameHelper.HidePanelPoor(UIManager.instance, Name, true);
    }

    public void OnAlertContinueClick()
    {
        // Only the lose alert charges a fee. Without enough of the continue item the alert stays
        // open and the game stays paused.
        if (m_AlertPanel.SecondLine_Lose.SecondLine_LoseObj.activeSelf)
        {
            int continueItemId = m_UIGuessMgr.guessConfigList[guessConfigId].continue_itemid;
            int continueItemNum = m_UIGuessMgr.guessConfigList[guessConfigId].coutinue_itemnum;
            if (ItemManager.instance.GetItem((ItemID)continueItemId).Count < continueItemNum)
            {
                return;
            }
            ItemManager.instance.UseItem((ItemID)continueItemId, continueItemNum);
            // Clearing the record stops OnStartClick from reopening the lose alert at this level.
            PlayerUtils.Save("GuessManager." + guessConfigId + "." + curlevel, "");//已付费继续，清除失败记录
            RefreshTopInfo();
        }
        gamePause = false;
        m_AlertPanel.AlertPanelObj.SetActive(false);
    }

    void Update()
    {
        // Runs before the pause checks, so broadcasts keep coming while a panel is open.
        DoBroadCast();

        switch (guessState)
        {
            case GuessState.ChooseStart:
                {
                    if(gamePause)
                        return;

                    // Counter wraps after passing the speed. With a speed of 3 it runs 1, 2, 3, 0,
                    // then repeats.
                    paomadengcount++;
                    if (paomadengcount > PaoMaDengSpeed)
                    {
                        paomadengcount = 0;
                    }

                    pukepaicount++;
                    if (pukepaicount > PuKePaiSpeed)
                    {
                        pukepaicount = 0;
                    }
                }
                break;
            case GuessState.Choosing:
                {
                    if (gamePause)
                        return;

                    paomadengcount++;
                    if (paomadengcount > PaoMaDengSpeed)
                    {
                        paomadengcount = 0;
                    }

                    pukepaicount++;
                    if (pukepaicount > PuKePaiSpeed)
                    {
                        pukepaicount = 0;
                    }

                    // Edge flashing only runs while the player is choosing.
                    DoEdgeFlash();
                }
                break;
               
            // Choosed, like Refreshing, has no per-frame work; the coroutines drive it.
            case GuessState.Choosed:
                {
                    if (gamePause)
                        return;
                }
                break;
        }
    }

    void DoBroadCast()
    {
        // When disabled or offline the countdown is frozen as well.
        if (!m_UIGuessMgr.isUseBroadCast)
            return;
        if (Application.internetReachability == NetworkReachability.NotReachable)
            return;

        if (BroadCastDaoJiShi <= 0)
        {
            // Weighted pick over the configs' chances. With chances 10, 30, 60 and a draw of 25,
            // the running sums 10 and 40 select index 1. If no sum exceeds the draw, index 0 is
            // used.
            float draw = Random.Range(0, m_UIGuessMgr.allchance);
            float chanceSum = 0;
            int curindex = 0;
            for (int i = 0; i < m_UIGuessMgr.gBroadCastConfigList.Count; i++)
            {
                chanceSum += m_UIGuessMgr.gBroadCastConfigList[i].chance;
                if (draw < chanceSum)
                {
                    curindex = i;
                    break;
                }
            }

            // Integer range, so the id runs from 1001 to 9998 and is appended after the masked
            // part of the player name.
            int id = Random.Range(1001, 9999);
            string content1 = "玩家："+"*******"+id;
            // The description is chosen uniformly and independently of the weighted item.
            int descIndex=Random.Range(0,m_UIGuessMgr.gBroadCastConfigList.Count);
            string content2=m_UIGuessMgr.gBroadCastConfigList[descIndex].desc;
            string content=content1+content2+m_UIGuessMgr.gBroadCastConfigList[curindex].itemname+"x"+m_UIGuessMgr.gBroadCastConfigList[curindex].itemnum+"!";
            broadcastInfos.Enqueue(content);

            BroadCastDaoJiShi = Random.Range(0, m_UIGuessMgr.BroadCast_MaxTime);
        }
        else
        {
            BroadCastDaoJiShi -= Time.deltaTime;
        }

        // Only one message is shown at a time; the next waits until the broadcast panel object is
        // inactive again.
        if(broadcastInfos.Count > 0 && !m_BroadCastPanel.BroadCastPanelObj.activeSelf)
        {
            m_BroadCastPanel.showInfo.text = broadcastInfos.Dequeue();
            m_BroadCastPanel.BroadCastPanelObj.SetActive(true);
        }
    }

    /// <summary>
    /// With a speed of 20, the big edge is lit while the count is below 10 and the small edge from
    /// 10 to 20. The click sound plays at 10 and at the wrap to 0. Integer division makes a speed
    /// of 21 behave like 20 for the midpoint.
    /// </summary>
    void DoEdgeFlash()
    {
        flashcount++;
        if (flashcount == EdgeFlashSpeed / 2)
        {
            GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().playAudio(GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().mGuessButtonOgg);
        }

        if (flashcount > EdgeFlashSpeed)
        {
            GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().playAudio(GuessTheSizeAudioManager.SharedGuessTheSizeAudioManager().mGuessButtonOgg);
            flashcount = 0;
        }

        if (flashcount < EdgeFlashSpeed / 2)
        {
            m_BigButton.EdgeSprite.gameObject.SetActive(true);
            m_SmallButton.EdgeSprite.gameObject.SetActive(false);
        }
        else
        {
            m_BigButton.EdgeSprite.gameObject.SetActive(false);
            m_SmallButton.EdgeSprite.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Restores both buttons to full alpha with their edges off. In ChooseStart it also shows the
    /// start button and hides the guess buttons.
    /// </summary>
    private void ReSetButtons()
    {
        m_BigButton.MainSprite.color = new Color(1, 1, 1, 1);
        m_BigButton.MainSprite.gameObject.SetActive(true);
        m_BigButton.ButtonObj.SetActive(true);

        m_SmallButton.MainSprite.color = new Color(1, 1, 1, 1);
        m_SmallButton.MainSprite.gameObject.SetActive(true);
        m_SmallButton.ButtonObj.SetActive(true);

        m_BigButton.EdgeSprite.gameObject.SetActive(false);
        m_SmallButton.EdgeSprite.gameObject.SetActive(false);
        if (guessState == GuessState.ChooseStart)
        {
            StartButtonObj.SetActive(true);
            m_BigButton.ButtonObj.SetActive(false);
            m_SmallButton.ButtonObj.SetActive(false);
        }
    }
}
