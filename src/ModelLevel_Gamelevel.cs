/*
 * Shows a chapter map of level nodes and its resource bar. It picks a chapter, lays out pooled
 * level buttons and connecting lines from ModelLevelPosition coordinates shifted by the chapter's
 * vertical offset, and plays unlock tweens, boss path animations and story popups when the last
 * reached level has changed. Show opens the panel and calls RefershNewLevelPage, which leads into
 * TrueRefersh; the chapter buttons run the same path with the chapter already set. Each frame
 * Update refreshes the energy countdown, the next-chapter button, the clip offset during the
 * first-entry intro and a one-hour gift timer. Item change events update the currency labels, and
 * the refill gap is kept in PlayerPrefs between disable and the next Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ModelLevel_Gamelevel : MonoBehaviour
{
    public ModelLevelPosition levelPos;
    /// <summary>
    /// Set in Awake; Show dereferences it right after ShowPanel, so it must be assigned by then.
    /// </summary>
    public static ModelLevel_Gamelevel self;
    public GameObject effectOfZhuan;
    /// <summary>
    /// NewLevel components of the current chapter, where index 0 is the chapter's first level.
    /// RefreshLevelButton rebuilds this list from levelContainer.
    /// </summary>
    public List<NewLevel> newLevels;
    /// <summary>
    /// Last reached level index recorded at an earlier refresh. TrueRefersh compares it with
    /// levelManager.lastLevelIndex() to decide whether to play the unlock animation; zero or less
    /// means nothing is recorded yet.
    /// </summary>
    private int lastLevel;
    /// <summary>
    /// 1-based chapter number, so chapterNames is read at chapterIndex - 1.
    /// </summary>
    public int chapterIndex;
    public string[] chapterNames;
    public UILabel chapterLabel;
    public GameObject[] chapterButtons;
    public float storyWaitTime = .5f;
    public UIPanel levelPanel;
    public GameObject specialLevel;
    public GameObject specialLevelContainer;
    public GameObject speicialOpenEffect;
    public bool isShowBossAni = false;
    public List<GameObject> specialsContainer = new List<GameObject>();
    /// <summary>
    /// Pool of level node objects under mGrid. TrueRefersh only appends to it and deactivates
    /// entries beyond the chapter's level count, so switching chapters reuses the objects.
    /// </summary>
    public List<GameObject> levelContainer;
    /// <summary>
    /// The same isLevelListNew flag also picks which prefab TrueRefersh instantiates for the nodes.
    /// </summary>
    public static string Name
    {
        get
        {
            if (ModelLevelManager.isLevelListNew)
            {
                return "Game_LevelPanel1";
            }
            return "Game_LevelPanel";
        }
    }

    [HideInInspector]
    public int curLittleLevelIndex = 0;

    public UIScrollView Big_level;
    public GameObject Big_ItemsClone;
    public GameObject Big_Items;
    public UILabel AddCoinLabel;
    public UILabel AddDiamondLabel;
    public UILabel AddEnargyLabel;
    public UILabel EnargyCountDownLabel;
    public NoteInfo mNoteInfo;
    private int GameType = 0;
    private int PreGameType = 0;

    /// <summary>
    /// Minutes per energy refill period; Awake multiplies it by 60 to work in seconds.
    /// </summary>
    public int StatardTimeGap;
    public int CurInVisibleItemNumber = 6;
    /// <summary>
    /// 是否只显示小关
    /// </summary>
    [HideInInspector]
    public bool onlyLittleLevel = false;
    public GameObject objBtnNormal, objBtnAction;
    /// <summary>
    /// 显示了大关卡，点击某个小关卡
    /// </summary>
    public int curSelectLevelId;
    public float animaTimeDelay = 0.15f;
    /// <summary>
    /// 是否播放滚动动画，小关到大关的时候需要
    /// </summary>
    public bool showScrollAnima = false;
    [HideInInspector]
    public bool ToLittleScroll = false;

    private GameLevelAdapter mAdapter;
    public Transform mGrid;
    public GameObject littleLevelPrefab;

    public GameObject newLevelPrefab;
    
    private ModelLevelManager levelManager;

    public GameObject bossTrans;
    public GameObject bossAvatar;

    public GameObject lockSprite;
    public GameObject EquipGifBtn;

    private DateTime beginTime;
    public UILabel timeLabel;
    public GameObject BtnReplay;

    private bool shouldShownGiftWhenEnable = false;
    private int showGiftLevelId = -1;

    public float firstBossAniTime = 12;

    public int firstPageSpecialCount = 5;

    private Dictionary<int,int> indexToId = new Dictionary<int,int>();

    private int curShowBigLevelId = -1;

    private Vector3 baTargetOistion;
    [HideInInspector]
    public TweenPosition baTp;

    /// <summary>
    /// Vertical distance from node 0 to the chapter's first node. It is subtracted from every node,
    /// line and special position, so each chapter is drawn where the first chapter would be. For
    /// example, with the chapter's first node at y = 3000 and node 0 at y = 100, yDistance is 2900
    /// and a node at y = 3200 is placed at 300.
    /// </summary>
    private float yDistance;

    private GameObject bigLevelModel;

    private List<int> littleLeveLDatas;

    private int lastFinishLevelIndex;

    private int[] Datastandard = new int[3];

    /// <summary>
    /// The flag is not used; passing true makes TrueRefersh reset chapterIndex to the player's
    /// current chapter.
    /// </summary>
    public static void Show(bool isTecent)
    {
        UIManager.instance.ShowPanel(Name, -200);
        self.RefershNewLevelPage(true);
    }

    public virtual void ShowPage(bool isTecent)
    {
    }

    public virtual void channelOnEnable(bool isTecent)
    {
    }

    private void Awake()
    {
        // Both the key and the stored value are encoded. A value that fails to parse falls back to
        // the current time.
        string lastTimeData = MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("last_physic_add_time"), MD5Code.Encode("")));

        DateTime lastTime =  DateTime.Now;
        if (!string.IsNullOrEmpty(lastTimeData))
        {
            try
            {
                lastTime = DateTime.Parse(lastTimeData);
            }
            catch (Exception)
            {
                lastTime = DateTime.Now;
            }
        }

        self = this;
        // This holds the seconds already accumulated toward the next refill when the panel was
        // last disabled. If the stored text is not an integer, countGap starts at a full period.
        string lastGapString = MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode("last_physic_time_gap"), MD5Code.Encode("0")));
        int lastGap = 0;
        if (!int.TryParse(lastGapString, out lastGap))
        {
            countGap = StatardTimeGap * 60;//剩余时间
        }
        else
        {
            countGap = lastGap;
        }
        // For example, StatardTimeGap = 5 and a stored gap of 120 give 300 - 120 = 180 seconds
        // left. OnTime replaces this value with the manager's figure while the countdown is shown.
        remainSeconds = StatardTimeGap * 60 - countGap;

        this.lastTime = lastTime;

        // Paired with removeListener in OnDestroy, so the handler lives as long as the panel
        // object.
        GameEventDispatcher.addListener("ItemCountChangeEvent", OnItemChange);
        levelManager = ModelLevelManager.instance;
        // The array length is the chapter count. It bounds OnClickNextChapter and the next-chapter
        // button check, and names are fetched with 1-based ids.
        chapterNames = new string[levelManager.GetBigLevelCount()];
        for(int i = 0;i<chapterNames.Length;i++)
        {
            chapterNames[i] = levelManager.GetBigLvelName(i + 1);
        }
    }


    IEnumerator wait()
    {
        yield return 20;

    }

    /// <summary>
    /// 体力倒计时
    /// </summary>
    private bool isShowTime = false;
    DateTime lastTime;
    double countGap;
    System.TimeSpan ts;
    double remainSeconds;
    private void OnEnable()
    {
        levelManager = ModelLevelManager.instance;
        StartCoroutine("wait");
        // The countdown label runs only while energy is below the maximum; OnItemChange and OnTime
        // keep this flag current afterwards.
        isShowTime = ItemManager.instance.GetItem(ItemID.ENERGY).Count < levelManager.getMaxPhysicalNumber();
        RefreEquipBtn();
        // Restarts the one-hour countdown shown by GifTimeCount each time the panel is enabled.
        beginTime = DateTime.Now;
        AldeniaManager.instance.aldeniaSDK.ShowInitAdBuyPosition(4);

        // The replay button is visible for a single channel only; OnReplay still blocks it during
        // the first entry.
        BtnReplay.SetActive(GameDataManager.getCurrentChannel() == GameChannel.BridatecTW);

        ModelLevelUIController.ModelLevelImpl.PushPage(4);
        
        ModelLevelUIController.ModelLevelImpl.PushDoubleGiftBox(3);
    }

    public void initRefreshTime()
    {
    }

    private void ScrollToBottm()
    {
        ShowLittleLevelPage(0, true);
    }

    private void Start()
    {
        refreshItems();
    }

    IEnumerator ShowStory()
    {
        yield return new WaitForSeconds(storyWaitTime);
        StoryManager.instance.ShowStoryPanel(null);
    }

    void OnFirstBossAniEnd()
    {
        // The lock is lifted first so OnClose works again. Clearing IsFirstEnterGameLevelPanel
        // last stops RefreshOffset and unblocks the back, gift, replay and home buttons.
        lockSprite.SetActive(false);
        StoryManager.instance.ShowStoryPanel(ShowFirstFinger);
        levelManager.IsFirstEnterGameLevelPanel = false;
    }

    public void ShowFirstFinger()
    { 
        foreach (NewLevel n in newLevels)
        {
            if (n.levelId == 1)
            {
                n.ShowFirstFinger();
            }
        }
    }

    /// <summary>
    /// First-entry intro. It needs at least 30 entries in newLevels, so RefreshLevelButton must run
    /// first. lockSprite blocks OnClose until the tween ends.
    /// </summary>
    void ShowFirstComBossAni()
    {
        lockSprite.SetActive(true);
        UIPanel panel = this.levelPanel;

        UIScrollView scrollview = panel.GetComponent<UIScrollView>();
        // Negating the panel-space position of the 30th node moves the panel so that node sits at
        // the panel origin; only its y is applied.
        Vector3 offset = -panel.cachedTransform.InverseTransformPoint(newLevels[29].transform.position);
        panel.transform.localPosition = new Vector3(0f, offset.y, 0f);
        Vector3 contents = -panel.cachedTransform.InverseTransformPoint(newLevels[2].transform.position);

        if (!scrollview.canMoveHorizontally) contents.x = panel.cachedTransform.localPosition.x;
        if (!scrollview.canMoveVertically) contents.y = panel.cachedTransform.localPosition.y;

        Vector3 end = new Vector3(0f, 105f, 0f);

        baTp = new TweenPosition();

        // Tweens the panel up to y = 105 over firstBossAniTime seconds, after the 0.3-second delay
        // set below.
        baTp =  TweenPosition.Begin(levelPanel.gameObject, firstBossAniTime, end);

        // While the first-entry flag is set, RefreshOffset rewrites clipOffset every frame as
        // -localPosition.y, so the clip region follows the tween.
        levelPanel.clipOffset = new Vector2(0, -83);
        baTp.SetOnFinished(
            new  EventDelegate.Callback(OnFirstBossAniEnd)
            );

        baTp.delay = 0.3f;
    }

    /// <summary>
    /// 列表展示方式
    /// </summary>
    /// <returns></returns>
    public bool ShowBossAni()
    {
        // Old boss avatars are removed first, so repeated calls do not stack them.
        UI_TransformExtension.DeleteAllChild(bossTrans.transform);

        List<levelActionConfig> configs = UIBossActionManager.instance.GetBossActions(levelManager.lastLevelIndex());
        int counts = levelManager.GetChapterLevelNumber(chapterIndex);


        // When there are no actions for the last reached level, it returns false early, leaves the
        // existing boss effects on the nodes and does not set isShowBossAni.
        if( configs == null || configs.Count == 0)
        {
            //没有动画，出故事剧情
            return false;
        }
        for(int i = 0;i<newLevels.Count;i++)
        {
            newLevels[i].CloseBossEffect();
        }

        isShowBossAni = true;
        // BossAniOver clears isShowBossAni after storyWaitTime seconds.
        StartCoroutine("BossAniOver");
        int firstInLevelIndex = levelManager.FirstLevelInChapter(chapterIndex);
        for (int i = 0; i < configs.Count; i++)
        {
            // Only actions whose positionId falls from the chapter's first level up to its last,
            // firstInLevelIndex + counts - 1, are drawn. Actions outside that range belong to other
            // chapters.
            if (configs[i].positionId >= (firstInLevelIndex + counts) || configs[i].positionId < firstInLevelIndex)
            {
                continue;
            }
            GameObject go = NGUITools.AddChild(this.bossTrans, bossAvatar);

            // positionId is a 1-based level id, hence the -1 into the 0-based node list.
            Vector2 startV = new Vector2(levelPos.levelNodesPos[configs[i].positionId - 1].x, levelPos.levelNodesPos[configs[i].positionId - 1].y - yDistance);
            go.transform.localPosition = startV;
            go.name = "boss" + configs[i].boosId;

            Vector2 tempV = startV;

            List<Vector2> vec2s = new List<Vector2>();

            // The loop reads the 0-based indices positionId through targetId - 1, which are the
            // nodes of levels positionId + 1 through targetId. The path skips the start node and
            // ends on the target; for example, positionId 3 and targetId 6 give nodes 4, 5 and 6.
            if (configs[i].acType == UIBossActionType.move)
            {
                //这里做相对gridview y的偏移

                for (int k = configs[i].positionId; k < configs[i].targetId; k++)
                {
                    tempV = new Vector2(levelPos.levelNodesPos[k].x, levelPos.levelNodesPos[k].y - yDistance);
                    vec2s.Add(tempV);
                }

                ShowBossEffect(configs[i].targetId);
            }
            else if (configs[i].acType == UIBossActionType.stayIn)
            {
                ShowBossEffect(configs[i].positionId);
            }

            // For stayIn actions the path list is passed empty.
            go.GetComponent<UIBossAvatarItem>().RefreshBossAni(configs[i], vec2s);
        }

        return true;

    }

    IEnumerator BossAniOver()
    {
        yield return new WaitForSeconds(storyWaitTime);
        isShowBossAni = false;
    }


    private void ShowBossEffect(int levelId)
    {
        foreach (NewLevel newLevel in newLevels)
        {
            if (newLevel.levelId == levelId)
            {
                newLevel.ShowBossEffect();
            }
        }
    }


    /// <summary>
    /// index is the 1-based level number within the chapter. Values below 3 centre on the third
    /// node, and values at or past the chapter's level count use the second-to-last node. With 20
    /// levels, index 20 or 25 uses newLevels[18], and index 10 uses newLevels[9].
    /// </summary>
    public void ResetLevelShowPosition(int index)
    {
        if (index < 3)
        {
            newLevels[2].ResetPosition();
        }
        else if (index > levelManager.GetChapterLevelNumber(chapterIndex) - 1)
        {
            newLevels[levelManager.GetChapterLevelNumber(chapterIndex) - 2].ResetPosition();
        }
        else
        {
            newLevels[index - 1].ResetPosition();
        }
    }



    /// <summary>
    /// 一道刷新关卡按钮和连线
    /// </summary>
    private void RefreshLevelButton()
    {
        // Uses the first counts objects of levelContainer, so the pool must already hold that
        // many; TrueRefersh grows it before calling here. Object i gets the global level id
        // firstInLevelIndex + i and the node at index firstInLevelIndex - 1 + i.
        int counts = levelManager.GetChapterLevelNumber(chapterIndex);
        int firstInLevelIndex = levelManager.FirstLevelInChapter(chapterIndex);
        newLevels = new List<NewLevel>();
        for (int i = 0; i < counts; i++)
        {
            NewLevel target = levelContainer[i].GetComponent<NewLevel>();
      
            Vector2 targetV = new Vector2(levelPos.levelNodesPos[firstInLevelIndex - 1 + i].x,levelPos.levelNodesPos[firstInLevelIndex - 1 + i].y - yDistance);

            target.RefreshLevel(firstInLevelIndex + i,targetV );

            newLevels.Add(target);
        }
        // Each node draws its line to the next node through the matching midleLinePos point. The
        // last node gets the parameterless overload because there is no next node.
        for(int i = 0;i<newLevels.Count - 1;i++)
        {
            newLevels[i].RefreshLine(newLevels[i + 1],new Vector2(levelPos.midleLinePos[firstInLevelIndex - 1 + i].x ,levelPos.midleLinePos[firstInLevelIndex - 1 + i].y - yDistance));
        }
        newLevels[newLevels.Count - 1].RefreshLine();
        RefreshButton();
        RefershSpecialLevel();
    }

    private void RefershSpecialLevel()
    {
    }

    private void OnDisable()
    {
        hideNote(false);
        string nowTime = "" ;
        int nowYear = DateTime.Now.Year ;
        int nowMonth = DateTime.Now.Month;
        int nowHour = DateTime.Now.Hour;
        int nowMinute = DateTime.Now.Minute;
        int nowSecond = DateTime.Now.Second;
        int nowDay = DateTime.Now.Day;
        // The time is written as year-month-day hour:minute:second without zero padding; Awake
        // reads it back with DateTime.Parse.
        nowTime = nowYear + "-" + nowMonth + "-" + nowDay + " " + nowHour + ":" + nowMinute + ":" + nowSecond;

        PlayerPrefs.SetString(MD5Code.Encode("last_physic_add_time"), MD5Code.Encode(nowTime) );
        // countGap is truncated to whole seconds; Awake reads it back with int.TryParse.
        PlayerPrefs.SetString(MD5Code.Encode("last_physic_time_gap"), MD5Code.Encode("" + (int)countGap));

    
        PlayerPrefs.Save();
    }



    void OnDestroy()
    {
        GameEventDispatcher.removeListener("ItemCountChangeEvent", OnItemChange);
    }

    void Update()
    {


        OnTime();
        onListenerNextButton();
        
        RefreshOffset();

        GifTimeCount();
    }

    /// <summary>
    /// Counts down one hour from beginTime. Negative elapsed time, as after a clock change, or more
    /// than an hour restarts the count. For example, 90,500 ms elapsed leaves 3,509,500 ms, which
    /// shows as "58:29:50", where the last field is hundredths of a second.
    /// </summary>
    void GifTimeCount()
    {
        TimeSpan ts = System.DateTime.Now - beginTime; 
        int millSec = (int)ts.TotalMilliseconds;
        if(millSec < 0 || millSec > 3600000)
        {
            beginTime = System.DateTime.Now;
            millSec = 0;
        }
        millSec = 3600000 - millSec;
        int min = millSec / 60000;
        int sec = millSec / 1000 % 60;
        int mil = (millSec % 1000 / 10);

        timeLabel.text = min.ToString("D2") + ":" + sec.ToString("D2") + ":" + mil.ToString("D2");


    }

    void RefreshOffset()
    {
        if (levelManager.IsFirstEnterGameLevelPanel)
        {
            levelPanel.clipOffset = new Vector2(0f, -levelPanel.transform.localPosition.y);
        }
    }

    /// <summary>
    /// 显示关卡列表(大关卡或者小关卡)
    /// </summary>
    /// <param name="type"></param>
    /// <param name="showAnima"></param>
    public void RefreshBigLevels(int type, bool showAnima = true)
    {
       
    }

    public void ShowLittleLevelPage(int bigLevelId, bool force)
    {
       
    }

    private void refreshItems()
    {
        AddDiamondLabel.text = ItemManager.instance.GetItem(ItemID.DIAMOND).Count.ToString();
        AddCoinLabel.text = ItemManager.instance.GetItem(ItemID.GOLD).Count.ToString();
        AddEnargyLabel.text = "x" + ItemManager.instance.GetItem(ItemID.ENERGY).Count.ToString();
    }

    /// <summary>
    /// The full-energy text is shown while isShowTime is false.
    /// </summary>
    void OnTime()
    {
        if (!isShowTime)
        {
            EnargyCountDownLabel.text = "已满";
        }
        else
        {
            EnargyCountDownLabel.gameObject.SetActive(true);
            // PhysicalSystem alone adds the recovered points, on its own clock; the map shows its
            // count and the time to its next point.
            isShowTime = levelManager.getPhysicalNumber() < levelManager.getMaxPhysicalNumber();
            remainSeconds = levelManager.getRemainTimeForRecoverPhysicalInt();
            // The label shows minutes:seconds. For example, remainSeconds = 200 gives "03:20".
            EnargyCountDownLabel.text = ((int)(remainSeconds / 60)).ToString("D2") + ":" + ((int)(remainSeconds % 60)).ToString("D2");
        }

    }

    void RefreEquipBtn()
    {

        if (EquipmentManager.instance.IsGetAllEquip())
        {
            EquipGifBtn.SetActive(false);
        }
        else
        {
            EquipGifBtn.SetActive(true);
        }
    }

    public void ShowEquipgif()
    {
        ModelLevelUIController.ModelLevelImpl.ShowEquipGifUI();
    }

    /// <summary>
    /// PreGameType changes only when the type actually changes, so repeated calls with the same
    /// type keep the earlier previous value.
    /// </summary>
    public void setGameType(int type)
    {
        if (GameType == type)
            return;
        PreGameType = GameType;
        GameType = type;
    }
    public int getGameType()
    {
        return GameType;
    }

    public void OnToolsAdd1()
    {
        ModelLevelUIController.ModelLevelImpl.PurchaseCoin();
    }

    public void OnToolsAdd2()
    {
        ModelLevelUIController.ModelLevelImpl.PurchaseDiamond();
    }
    public void OnToolsAdd3()
    {
        UIManager.instance.ShowPanel("ModelLeveBuyPhysicalPanel");

    }

    /// <summary>
    /// Ignored during the first-entry intro, which also keeps the panel from hiding while that
    /// tween runs.
    /// </summary>
    public void onBack()
    {
        if (levelManager.IsFirstEnterGameLevelPanel)
            return;


        RefreshBigLevels(GameType);
        UIManager.instance.HidePanel(ModelLevel_Gamelevel.Name);
        ModelLevelUIController.ModelLevelImpl.BackModelLevelListAndShow();
        ActiveValueManager.instance.IsFirstSelectLevel = false;
    }

    public void OnClose()
    {
        if (lockSprite.activeSelf)
            return;
        onBack();
    }

    public void onAction()
    {
        if (GameType == 1)
            return;
        setGameType(1);
    }

    public void onNormal()
    {
        if (GameType == 0)
            return;
        setGameType(0);
        RefreshBigLevels(0);
    }

    private bool needShowNoteForLevel5 = false;

    private void checkEndlessStatue()
    {
        if (needShowNoteForLevel5 && hasNoticeForLevel(5))
        {
            mNoteInfo.show("恭喜你，已经完成教学内容，新的模式已经开启，快去试试吧。");
            NoteForLevel(5);
        }
    }

    [ContextMenu("生成XML")]
    public void RefershNewLevelPage(bool firstIn = false)
    {
        // lastLevel is recorded only when it is unset. Later calls keep the old value so
        // TrueRefersh can see that the last reached level has advanced.
        if(lastLevel <= 0)
        lastLevel = levelManager.lastLevelIndex();

        TrueRefersh(firstIn);
    }

    [ContextMenu("显示颜色变化")]
    public void changeColor()
    {
        newLevels[0].PlayNextLevelTween(RefreshLevelButton);
    }

    [ContextMenu("创建关卡预制体")]
    public void CreateLevelPrefab()
    {
        for (int i = 0; i < levelPos.levelNodesPos.Count; i++)
        {
            GameObject go = NGUITools.AddChild(mGrid.gameObject, newLevelPrefab);
            go.transform.localPosition = levelPos.levelNodesPos[i];
            go.name = "" + i;
        }
    }

    /// <summary>
    /// Lays out the chapter. When the last reached level has advanced since lastLevel was recorded,
    /// it plays the unlock tween, which calls RefreshLevelButton when it finishes. Otherwise it
    /// rebuilds the buttons at once and either runs the first-entry intro or scrolls to the last
    /// reached level. Both paths then handle special levels, boss actions and the story popup.
    /// </summary>
    private void TrueRefersh(bool firstIn)
    {
        if (firstIn)
            chapterIndex = levelManager.GetNowChapter();


        chapterLabel.text = chapterNames[chapterIndex - 1];

        int counts = levelManager.GetChapterLevelNumber(chapterIndex);
        if (levelContainer == null || levelContainer.Count == 0)
        {
            levelContainer = new List<GameObject>();
        }
        // The list is extended, so the objects already under mGrid are reused and only the missing
        // ones are created.
        if (levelContainer.Count < counts)
        {
            for (int i = levelContainer.Count; i < counts; i++)
            {
                GameObject go;
                if (ModelLevelManager.isLevelListNew)
                {
                    go = NGUITools.AddChild(mGrid.gameObject, newLevelPrefab);
                }
                else
                {
                    go = NGUITools.AddChild(mGrid.gameObject, littleLevelPrefab);
                }
                // Objects are named by global level id, counted from the chapter's first level.
                go.name = "" + (levelManager.FirstLevelInChapter(chapterIndex) + i );

                levelContainer.Add(go);
            }
        }
        for (int i = 0; i < levelContainer.Count; i++)
        {
            if (i < counts)
            {
                levelContainer[i].SetActive(true);
            }
            else if (i >= counts)
            {
                levelContainer[i].SetActive(false);
            }

        }

        yDistance = levelPos.levelNodesPos[levelManager.FirstLevelInChapter(chapterIndex) - 1].y - levelPos.levelNodesPos[0].y;
        



        if (newLevels == null || newLevels.Count == 0)
        {
            newLevels = new List<NewLevel>();
        }
        // The unlock path indexes newLevels before any rebuild, so newLevels must still hold the
        // layout from the earlier refresh.
        if (lastLevel > 0 && lastLevel != levelManager.lastLevelIndex())
        {
            int firstInLevelIndex = levelManager.FirstLevelInChapter(chapterIndex);
            // The unlock animation plays only when the previously reached level lies in this
            // chapter. For example, with lastLevel 12 and a chapter starting at 11 the offset is
            // 1, and newLevels[1] tweens together with newLevels[0].
            if (lastLevel - firstInLevelIndex >= 0)
            {
                newLevels[lastLevel - firstInLevelIndex].ShowGift(true, newLevels[lastLevel - firstInLevelIndex].levelGift.transform, true);

                Debug.LogError("执行到了新开启关卡的动画逻辑");
                if (lastLevel - firstInLevelIndex - 1 >= 0)
                    newLevels[lastLevel - firstInLevelIndex].PlayNextLevelTween(RefreshLevelButton, newLevels[lastLevel - firstInLevelIndex - 1]);
                else
                    newLevels[lastLevel - firstInLevelIndex].PlayNextLevelTween(RefreshLevelButton);
                // lastLevel is updated in both branches, so the same unlock is not replayed on the
                // next refresh.
                lastLevel = levelManager.lastLevelIndex();
            }
            else
            {
                lastLevel = levelManager.lastLevelIndex();
            }

            CreateSpecilaLevel();


            if (ShowBossAni())
            {
                // ShowStory waits storyWaitTime so the boss animation starts first; when there are
                // no boss actions, the story opens at once.
                StartCoroutine("ShowStory");
            }
            else
            {
                StoryManager.instance.ShowStoryPanel(null);
            }
        }
        else
        {
            RefreshLevelButton();

            if (levelManager.IsFirstEnterGameLevelPanel)
            {
                // Must come after RefreshLevelButton, because the intro reads newLevels[2] and
                // newLevels[29].
                ShowFirstComBossAni();

                ShowBossAni();
            }
            else
            {

                // Converts the global last level to a 1-based chapter-local number. For example, a
                // last level of 5 in a chapter starting at 11 gives -5, which is clamped to 1 and
                // centres newLevels[2].
                int localLevel = levelManager.lastLevelIndex() - levelManager.FirstLevelInChapter(chapterIndex) + 1;
                if (localLevel < 1)
                    localLevel = 1;
                ResetLevelShowPosition(localLevel);
                CreateSpecilaLevel();
                if (ShowBossAni())
                {
                    StartCoroutine("ShowStory");
                }
                else
                {
                    StoryManager.instance.ShowStoryPanel(null);
                }
            }

           
        }    
    }

    /// <summary>
    /// Pools special-level objects the same way as level nodes. The open effect is added only to
    /// newly created objects whose openLevelId exceeds LastSpecialIndex; that index is then raised,
    /// so the effect for a given id is added once.
    /// </summary>
    private void CreateSpecilaLevel()
    {
        List<SpecialLevelConfig> specialConfigs = levelManager.GetSpecialLevels(chapterIndex);

        int firstSpecialId = levelManager.FirstSpecialLevelInChapter(chapterIndex);

        if (specialsContainer.Count < specialConfigs.Count)
        {
            int origin = specialsContainer.Count;
            for (int i = origin; i < specialConfigs.Count; i++)
            {
                GameObject specialGo = NGUITools.AddChild(this.specialLevelContainer, this.specialLevel);

                specialsContainer.Add(specialGo);

                int openLevelId = specialConfigs[i].openLevelId;
                if (openLevelId > ModelLevelManager.instance.LastSpecialIndex)
                {
                    NGUITools.AddChild(specialGo, speicialOpenEffect);
                    ModelLevelManager.instance.LastSpecialIndex = openLevelId;
                }
            }
        }

        for (int i = 0; i < specialsContainer.Count; i++)
        {
            GameObject specialGo = specialsContainer[i];
            // Surplus pooled objects are hidden and skipped, so they keep their old name and
            // position.
            if (i >= specialConfigs.Count)
            {
                specialGo.SetActive(false);
                continue;

            }
            else if (i < specialConfigs.Count)
            {
                specialGo.SetActive(true);
            }

            specialGo.name = "" + specialConfigs[i].id;
            Vector3 tempV = levelPos.specialPos[i + firstSpecialId];
            // Uses the same yDistance shift as the level nodes, so specials line up with the
            // chapter's nodes.
            specialGo.transform.localPosition = new Vector3(tempV.x, tempV.y - yDistance, 0f);
        }
    }

    public void ShowWeaponUpgradeUI()
	{
        AldeniaManager.instance.logSender.SendPageLog(false, "关卡列表", "提升炮台按钮", "");

        ModelLevelUIController.ModelLevelImpl.ShowWeaponUI();
	}

    public void ShowEquipPanel()
    {
        ModelLevelUIController.ModelLevelImpl.ShowEquipGifUI();
    }

	public void ShowElectricPanel()
	{
        AldeniaManager.instance.logSender.SendPageLog(false, "关卡列表", "组装奥特蛋按钮", "");

        ModelLevelUIController.ModelLevelImpl.ShowElectricUI();
	}



	public void ShowRoleAnalysePanel()
	{
        AldeniaManager.instance.logSender.SendPageLog(false, "关卡列表", "战力提升按钮", "");

        ModelLevelUIController.ModelLevelImpl.ShowRolePropertyUI();
	}

    public void ShowXautoManPanel()
    {
        AldeniaManager.instance.logSender.SendPageLog(false, "关卡列表", "X奥特曼介绍按钮", "");

        UIManager.instance.ShowPanel("XAutomanPanel", 0);
    }

    public void OnDataLoadEvent(object sender, GameEvent evt)
    {
        
    }

    /// <summary>
    /// 防止用户刷新了没有checkpoint弹出的
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool hasNoticeForLevel(int level)
    {
        // int.TryParse sets notice to 0 when parsing fails, so unreadable text counts as no
        // notice.
        int notice = -1;

        string storedText = MD5Code.Decode(PlayerPrefs.GetString(("n_level_" + level), MD5Code.Decode("-1")));
        int.TryParse(storedText, out notice);

        return notice > 0;
    }

    public void NoteForLevel(int level)
    {
        // The key is stored as plain text and only the value is encoded, matching the lookup in
        // hasNoticeForLevel.
        PlayerPrefs.SetString(("n_level_" + level), MD5Code.Encode("1"));
    }

    public void hideNote(bool force = false)
    {
        if (force)
            mNoteInfo.rlContent.SetActive(false);
        else if (mNoteInfo != null)
            mNoteInfo.hide();
    }

    public void OnItemChange(object sender, GameEvent evt)
    {
        // The cast assumes every event on this channel is an ItemCountChangeEvent.
        ItemID itemId = ((ItemCountChangeEvent)evt).itemId;
        Item item = ItemManager.instance.GetItem(itemId);
        if (item.tag == "equip")
        {
            RefreEquipBtn();
        }
        switch (itemId)
        {
            case ItemID.GOLD:
                AddCoinLabel.text = ItemManager.instance.GetItem(itemId).Count.ToString();
                break;
            case ItemID.DIAMOND:
                AddDiamondLabel.text = ItemManager.instance.GetItem(itemId).Count.ToString();
                break;
            case ItemID.ENERGY:
                int energy = ItemManager.instance.GetItem(ItemID.ENERGY).Count;
                AddEnargyLabel.text = "x" + energy.ToString();
                if (energy < PhysicalSystem.instance.getPhysicalLimit())
                {
                    EnargyCountDownLabel.gameObject.SetActive(true);
                    // lastTime and countGap are reset only when no countdown was already running,
                    // so a running countdown is not restarted by further energy changes.
                    if (!isShowTime)
                    {
                        lastTime = System.DateTime.Now;
                        countGap = 0;
                    }
                    isShowTime = true;
                }
                else
                {
                    EnargyCountDownLabel.text = "已满";
                    isShowTime = false;
                }
                break;
            default:
                break;
        }
    }


    #region 监听开启下一关按钮

    /// <summary>
    /// Runs every frame and uses the world y of the chapter's last node as the scroll measure.
    /// Below 0.6 the next-chapter button appears if a later chapter exists.
    /// </summary>
    private void onListenerNextButton()
    {
        int counts = ModelLevelManager.instance.GetChapterLevelNumber(chapterIndex);
        int firstInLevelIndex = ModelLevelManager.instance.FirstLevelInChapter(chapterIndex);
        float currentLevelButtonPosition = newLevels[counts - 1].transform.position.y;

        if (currentLevelButtonPosition < 0.6f && chapterButtons[1].activeSelf == false && (chapterIndex < chapterNames.Length))
        {
            chapterButtons[1].SetActive(true);
        }else if( currentLevelButtonPosition > 0.6f && chapterButtons[1].activeSelf == true && (counts + firstInLevelIndex - 1 > ModelLevelManager.instance.lastLevelIndex()))
        {
            chapterButtons[1].SetActive(false);

        }
    }
    #endregion

    private void RefreshButton()
    {
    }

    #region 点击事件
    public void OnClickVIPButton()
    {
        AldeniaManager.instance.logSender.SendPageLog(false, "关卡列表", "vip按钮", "");

        UI_VIPShowPanel.Show();


    }

    /// <summary>
    /// Keeps the chapter set here because RefershNewLevelPage is called without firstIn. Boss
    /// avatars are cleared first, and nothing happens at chapter 1.
    /// </summary>
    public void OnClickLastChapter()
    {
        if (chapterIndex > 1)
        {
            chapterIndex--;
            UI_TransformExtension.DeleteAllChild(bossTrans.transform);

            RefershNewLevelPage();
        }
        else
        {

        }
        
    }

    public void OnClickNextChapter()
    {
        if (chapterIndex < chapterNames.Length)
        {
            chapterIndex++;
            Debug.LogError("当前章节是：" + chapterIndex);
            UI_TransformExtension.DeleteAllChild(bossTrans.transform);

            RefershNewLevelPage();
        }
        else
        {

        }
    }

    /// <summary>
    /// Plays the effect on the first node with a matching id only; ids outside the current chapter
    /// do nothing.
    /// </summary>
    public void ShowOpenNewLevelEffect(int levelID)
    {
        foreach (NewLevel level in newLevels)
        {
            if (level.levelId == levelID)
            {
                level.ShowOpenNewEffect();
                return;
            }
        }
    }



    public void OnComplain()
    {
        ModelLevelUIController.ModelLevelImpl.ShowComplainPanel();
    }

    public void OnEnterGift()
    {
        // This button and the replay and home buttons below are ignored until the first-entry
        // intro has finished.
        if (levelManager.IsFirstEnterGameLevelPanel)
            return;
        ModelLevelUIController.ModelLevelImpl.ShowActiveValuePanel();
    }

    public void OnReplay()
    {
        if (levelManager.IsFirstEnterGameLevelPanel)
            return;
        ModelLevelUIController.ModelLevelImpl.ShowReplay();
    }

    public void OnShowHomePanel()
    {
        if (levelManager.IsFirstEnterGameLevelPanel)
            return;
        ModelLevelUIController.ModelLevelImpl.ShowHomePanel();
    }
    #endregion
}
