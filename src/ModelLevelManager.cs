/*
 * Central level-mode component. It loads the level table into a list of non-negative-ID levels
 * sorted by ID, plus a dictionary of negative-ID variants. It tracks the selected level in
 * curLevelID and answers UI queries by building message objects from that list. Progress and stars
 * come from ModelLevelCompleteManager, stamina from PhysicalSystem, VIP level from VipManager, and
 * rewards go to ItemManager and RolePropertyManager. Initialize must run before the level
 * accessors, since levelMessages stays null until LoadConfig. A run sets CurLevelID, calls
 * enterGame, then ends with gameOverAndGetReward. Levels are grouped into chapters of 100, with
 * special levels read from a second config.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ModelLevelManager : MonoBehaviour {

    /// <summary>
    /// When true, enterGame skips the progress check and ignores whether the stamina cost could be
    /// paid; the Test context menu sets it.
    /// </summary>
    public bool isDebug = false;

    [ContextMenu("测试")]
    public void Test() {
        isDebug = true;
    }

    [ContextMenu("显示全部关卡")]
    public void ShowAllLevel() {
        // Raising the look-ahead to the level count lets getAllLevelMessage list every level,
        // because openMax then reaches at least Count.
        OPEN_MORE_LEVEL = levelMessages.Count;
    }

    /// <summary>
    /// How many levels past the next challenge level getAllLevelMessage lists. Example: next
    /// challenge 5 plus 3 gives openMax 8, so levels 1 to 8 are listed.
    /// </summary>
    private int OPEN_MORE_LEVEL = 3;
    
    private const string FILE_NAME = "ModelLevelData";

    /// <summary>
    /// Levels with non-negative IDs, sorted by levelID in LoadConfig. Level n is read at index n -
    /// 1 throughout, which relies on the IDs running 1, 2, 3 without gaps.
    /// </summary>
    List<ModelLevelMessage> levelMessages;

    /// <summary>
    /// Levels with negative IDs, keyed by that ID. The entry for -n replaces level n's game
    /// parameters in getModelLevelGameMessage.
    /// </summary>
    Dictionary<int, ModelLevelMessage> levelDirs = new Dictionary<int, ModelLevelMessage>();

    /// <summary>
    /// 1-based ID of the selected level. Every curLevelID - 1 lookup needs it between 1 and the
    /// level count.
    /// </summary>
    private int curLevelID;

    private List<SpecialLevelConfig> specialLevelMessage;

    /// <summary>
    /// 更新游戏UI内容
    /// </summary>
    /// <param name="point">运行进度</param>
    public void UpdateGameUI(float point) {
        // Updates are dropped while no game panel instance exists.
        if (UI_ModelLevelGamePanel.instance != null) {
            UI_ModelLevelGamePanel.instance.changeUIShow(point);
        }
    }

    /// <summary>
    /// 更新Boss血量
    /// </summary>
    /// <param name="curBlood"></param>
    /// <param name="maxBlood"></param>
    public void UpdateBossBlood(float curBlood,float maxBlood) {
        if (UI_ModelLevelGamePanel.instance != null) {
            UI_ModelLevelGamePanel.instance.SetBossBlood(curBlood, maxBlood);
        }
    }

    /// <summary>
    /// 游戏死亡相关方法
    /// </summary>
    /// <param name="point">运行进度</param>
    public void GameDead(float point) {
        UI_ModelLevelGamePanel.instance.GameDead(0);
    }

    public void GameTimeOver(float point) {
        // The cast truncates toward zero, so 12.9 is passed as 12; GameFinish does the same.
        UI_ModelLevelGamePanel.instance.GameTimeOver((int)point);
    }

    /// <summary>
    /// 游戏完成相关方法
    /// </summary>
    /// <param name="time">运行进度</param>
    public void GameFinish(float time) {
        UI_ModelLevelGamePanel.instance.GameFinish((int)time);
    }

    /// <summary>
    /// 获取当前关卡数目
    /// </summary>
    /// <returns></returns>
    public int getLevelNumber() {
        return levelMessages.Count;
    }

    /// <summary>
    /// 获取战斗开始相关信息
    /// </summary>
    /// <returns></returns>
    public ModelLevelMessage getModelLevelMessage() {
        // Reads the selected level. The list indexer throws ArgumentOutOfRangeException if
        // curLevelID is 0 or beyond the level count.
        return levelMessages[curLevelID - 1];
    }

    public ModelLevelMessage getModelLevelMessage(int level) {
        return levelMessages[level-1];
    }


    /// <summary>
    /// 关卡页面相关方法
    /// 获取其他信息(概况)
    /// </summary>
    /// <returns></returns>
    public ModelLevelSimpleMessage getModelLevelSimpleMessage(int level) {
        // The star count is looked up with the same 1-based level number that is used for the
        // index.
        return new ModelLevelSimpleMessage(levelMessages[level - 1], getLevelStarNumer(level));
    }

    /// <summary>
    /// 关卡页面相关方法
    /// 获取所有概况信息的方法
    /// </summary>
    /// <returns></returns>
    public List<ModelLevelSimpleMessage> getAllLevelMessage() {
        List<ModelLevelSimpleMessage> allMessage = new List<ModelLevelSimpleMessage>();
        // Unlocked levels plus OPEN_MORE_LEVEL preview entries are listed. Star counts use 1-based
        // IDs, hence i + 1 below.
        int openMax = ModelLevelCompleteManager.instance.NextChallengeLevel() + OPEN_MORE_LEVEL;
        for (int i = 0; i < levelMessages.Count; i++) {
            if (i >= openMax) //最多出三关
                break;
            allMessage.Add(new ModelLevelSimpleMessage(levelMessages[i], getLevelStarNumer(i + 1)));
            
        }
        return allMessage;
    }

    /// <summary>
    /// 关卡展示页面相关方法
    /// 获取关卡显示信息的方法
    /// </summary>
    /// <returns></returns>
    public ModelLevelShowMessage getLevelShowMessage() {
        return new ModelLevelShowMessage(levelMessages[curLevelID - 1], getLevelStarNumer(curLevelID),getPlayerVipLevel());
    }

    /// <summary>
    /// 获取游戏初始化参数
    /// </summary>
    
    public ModelLevelGameMessage getModelLevelGameMessage(bool other = false) {

        // other forces the normal level data even when a negative-ID variant exists. Example:
        // curLevelID 7 with a levelDirs entry for -7 returns that entry unless other is true.
        if (other) {
            return new ModelLevelGameMessage(levelMessages[curLevelID - 1]);
        }
        if (levelDirs.ContainsKey(-curLevelID)) {
            return new ModelLevelGameMessage(levelDirs[-curLevelID]);
        }
        return new ModelLevelGameMessage(levelMessages[curLevelID - 1]);
        
    }

    public void FirstSpecialLevel() {
        ModelLevelGameMessage message = new ModelLevelGameMessage();
       
    }


    public EnterGameResult enterGame() {
        // The debug entry charges stamina but ignores the result and skips the progress check, so
        // a level past the next challenge level can be entered.
        if (isDebug) {
            PhysicalSystem.instance.costPhysicalPoint(levelMessages[curLevelID - 1].physicalConsumption);
            GameDataManager.setVal(G_DataType.ModelLevel, curLevelID);
            return EnterGameResult.Success;
        }

        // Progress is checked before stamina is spent, so a refused level costs nothing. The next
        // challenge level itself may be entered.
        if (curLevelID > getNextChanllegeLevel()) {
            Debug.Log("上一关尚未通过，无法进入！");
            return EnterGameResult.Last_Level_Not_Complete;
        }
        if (!PhysicalSystem.instance.costPhysicalPoint(levelMessages[curLevelID - 1].physicalConsumption)) {
            return EnterGameResult.Lock_Physical;
        }
        // The entered level is recorded under G_DataType.ModelLevel only after payment succeeds.
        GameDataManager.setVal(G_DataType.ModelLevel, curLevelID);
        
        return EnterGameResult.Success;
    }

    /// <summary>
    /// 获取下一个挑战的关卡
    /// </summary>
    /// <returns></returns>
    public int getNextChanllegeLevel() {
        return ModelLevelCompleteManager.instance.NextChallengeLevel();
        
    }

    /// <summary>
    /// 挑战失败统计
    /// </summary>
    /// <returns></returns>
    public ChallengeFailedResultMessage challengeFailed(int resultNum) {
        return new ChallengeFailedResultMessage(levelMessages[curLevelID - 1], resultNum);
    }
    /// <summary>
    /// 判断是否挑战失败
    /// </summary>
    /// <returns></returns>
    public bool isChallegeFail(int resultNum) {
        // A score that earns no star counts as failure. getResultStarNum inverts the comparison
        // for time-limit levels.
        int star = levelMessages[curLevelID - 1].getResultStarNum(resultNum);
        return (star == 0);
    }
    /// <summary>
    /// 获奖统计统计
    /// </summary>
    /// <returns></returns>
    public GameOverMessage gameOverAndGetReward(int resultNum) {
        // Stars for this run. getLevelStarNumer still returns the stored best inside this method,
        // because UpdateMessage is called last.
        int starNum = levelMessages[curLevelID - 1].getResultStarNum(resultNum);
        GameOverMessage message = new GameOverMessage(levelMessages[curLevelID - 1], starNum, getPlayerVipLevel(), getLevelStarNumer(curLevelID));
        // A zero-star run gets an empty reward list and no grants.
        if (starNum == 0) {
            message.rewardItems = new List<Item>();
        }
        else {
            //通关奖励
            getRewardByItems(message.rewardItems);
            // The gift package is granted only while the stored best is still 0, that is on the
            // first run that earns a star.
            if (getLevelStarNumer(curLevelID) == 0) {
                getRewardByItems(levelMessages[curLevelID - 1].getGiftPackageReward());
            }
        }
       
        // Example for the opening check below: stored total 10, this level's best 1, this run 3
        // stars, next level needs 12. Then 10 + (3 - 1) = 12, so the next level opens. A run worse
        // than the best adds 0 through Math.Max.
        bool isTimeGame = levelMessages[curLevelID - 1].UILevelType == (int)UIModeType.TimeLimit;
        // The next level opens only if stars > 0 and a next level exists.
        // levelMessages[curLevelID] is level curLevelID + 1. The star total must also meet that
        // level's open_need_starNum. The stored total is not yet updated, so the stars this run adds
        // to the level's best are counted on top.
        bool openNext = starNum > 0 && curLevelID < getLevelNumber() && getAllStarNumbers() + Math.Max(0, starNum - getLevelStarNumer(curLevelID)) >= levelMessages[curLevelID].open_need_starNum;
        //星级统计
        ModelLevelCompleteManager.instance.UpdateMessage(resultNum, starNum, isTimeGame, openNext);

        return message;
    }

    public void SetUILvelShowStar(int level,int starNum) {
        // Holds the highest star reward already claimed, stored per level ID through PlayerUtils.
        PlayerUtils.Save("UILvelShowStar" + level, starNum);
    }

    public int GetUILvelShowStar(int level) {
        return PlayerUtils.GetInt("UILvelShowStar" + level, 0);
    }

    /// <summary>
    /// 获得当前打开的星级奖励
    /// </summary>
    /// <param name="starNum"></param>
    public void GetStarReward(int starNum) {
        // Rewards are claimed in rising order. starNum must exceed the claimed mark and be at most
        // 3, and only the reward at index starNum - 1 is granted. Example: with mark 1, starNum 2
        // grants the second reward and stores 2; a later call with 2 grants nothing.
        if (starNum > GetUILvelShowStar(curLevelID) && starNum <= 3) {
            getRewardByItems(levelMessages[curLevelID - 1].getStarReward()[starNum - 1]);
            SetUILvelShowStar(curLevelID,starNum);
        }
    }

    /// <summary>
    /// 获得VIP奖励
    /// </summary>
    public void getVIPModelLevelReward() {
        // VIP level 0 gets nothing. Higher levels are clamped to the available tiers inside
        // getVIPRewardByVIPLevel.
        if (getPlayerVipLevel() > 0)
            getRewardByItems(levelMessages[curLevelID - 1].getVIPRewardByVIPLevel(getPlayerVipLevel()));
    }

    public void UpdateVIPFromResultPanle() {
        UI_ModelLevelResultPanel.instance.UpdateVIPPanel();
    }

    /// <summary>
    /// 获得所有星级统计
    /// </summary>
    /// <returns></returns>
    public int getAllStarNumbers() {
        return ModelLevelCompleteManager.instance.GetAllStarNumber();
    }

    /// <summary>
    /// 获得当前体力值
    /// </summary>
    /// <returns></returns>
    public int getPhysicalNumber() {
        return PhysicalSystem.instance.getPhysicalPoint();
    }
    /// <summary>
    /// 获得体力恢复上限
    /// </summary>
    /// <returns></returns>
    public int getMaxPhysicalNumber() {
        return PhysicalSystem.instance.getPhysicalLimit();
    }

    /// <summary>
    /// 获取体力恢复剩余时间（分钟，秒）
    /// </summary>
    /// <returns></returns>
    public string getRemainTimeForRecoverPhysicalString() {
        // Formats the seconds as minutes:seconds with two-digit seconds. Example: 125 gives "2:05"
        // and 300 gives "5:00".
        return (PhysicalSystem.instance.getPhysicalRecoverRemainTime() / 60).ToString("D1") + ":" + (PhysicalSystem.instance.getPhysicalRecoverRemainTime() % 60).ToString("D2");
    }
    /// <summary>
    /// 获取体力恢复剩余时间（分钟，秒）
    /// </summary>
    /// <returns></returns>
    public int getRemainTimeForRecoverPhysicalInt() {
        return PhysicalSystem.instance.getPhysicalRecoverRemainTime();
    }



    /// <summary>
    /// 购买体力部分方法
    /// 根据体力值购买体力
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public bool buyPhysical(int point) {
        return PhysicalSystem.instance.buyPhysicalByPoint(point);
    }    
    /// <summary>
    /// 根据当前情况购买永久体力
    /// </summary>
    public bool buyPermanent() {
        return PhysicalSystem.instance.buyPermanent();
    }
    /// <summary>
    /// 检验是否为永久版本
    /// </summary>
    /// <returns></returns>
    public bool isPermanent() {
        return PhysicalSystem.instance.isPermanent();
    }

    /// <summary>
    /// 每次重新进入游戏时需要初始化的方法
    /// </summary>
    public void Initialize() {
        // LoadConfig fills levelMessages and initializes ModelLevelCompleteManager.
        // specialLevelMessage stays unset until LoadSpecialLevelConfig, so the chapter
        // special-level methods need this whole method to have run.
        LoadConfig();
        UIBossActionManager.instance.Initialize();
        LoadSpecialLevelConfig();
    }
    /// <summary>
    /// 读取配置表
    /// </summary>
    public void LoadConfig() {
        ModelLevelConfig config = ModelLevelConfig.getInstance();
        List<ModelLevelMessage> datas = new List<ModelLevelMessage>();
        // Registers OnCfgUpdateResult as the update callback. When the name matches, it reruns
        // LoadConfig, which rebuilds both collections from scratch.
        bool isSuccess = FileUtil.loadConfig<List<ModelLevelMessage>>(FILE_NAME, ref datas, OnCfgUpdateResult, false);

        levelMessages = new List<ModelLevelMessage>();
        levelDirs.Clear();
        // analyzeData runs on each entry first, since the parsed star, reward and target arrays
        // are built there. Negative IDs go to levelDirs, where Dictionary.Add throws on a repeated
        // ID.
        foreach (ModelLevelMessage mes in datas) {
            mes.analyzeData();
            if (mes.levelID < 0) {
                levelDirs.Add(mes.levelID, mes);
            }
            else
                levelMessages.Add(mes);
        }
        
        // Sort uses ModelLevelMessage.CompareTo, ordering by levelID so that index i holds the (i
        // + 1)th level.
        levelMessages.Sort();
        // Completion data is initialized after the list is built, on every reload.
        ModelLevelCompleteManager.instance.Init();
    }

    private void OnCfgUpdateResult(string cfgName) {
        if (cfgName == FILE_NAME) {
            LoadConfig();
        }
    }

    /// <summary>
    /// 射击关卡数据管理
    /// </summary>
    private static ModelLevelManager _instance;

    private ModelLevelManager() { }

    public static ModelLevelManager instance {
        get {
            // The component is looked up in the scene on first access and cached; the property
            // stays null while no instance exists.
            if (_instance == null) {
                _instance = FindObjectOfType<ModelLevelManager>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 获得玩家的关卡星星数目
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public int getLevelStarNumer(int level) {
        return ModelLevelCompleteManager.instance.GetStarNum(level);
    }
    /// <summary>
    /// 根据物品列表获取礼物
    /// </summary>
    /// <param name="items"></param>
    public void getRewardByItems(List<Item> items) {
        foreach (Item item in items) {
            // Items with id 2001 also add their Count as experience to the role whose ID is stored
            // under G_DataType.Role. Every item, 2001 included, is then added to the inventory.
            if (item.itemId == 2001) {
                RolePropertyManager.instance.GetRoleProperty((RolePropertyID)GameDataManager.getVali(G_DataType.Role, false)).AddExperence(item.Count);
            }
            ItemManager.instance.AddItem(item.itemId, item.Count);
        }
    }

    /// <summary>
    /// 获取当前玩家VIP等级
    /// </summary>
    /// <returns></returns>
    public int getPlayerVipLevel() {
        return VipManager.instance.getVipLevel();
    }

    /// <summary>
    /// 当前关卡
    /// </summary>
    public int CurLevelID {
        get {
            return this.curLevelID;
        }
        set {
            curLevelID = value;
        }
    }

    /// <summary>
    /// 当前关卡的难度是否已经购买
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public bool IsCurLevelDegreeBuyed(int level = -1) {
        int levelId;
        // -1 selects the current level. Any stored degree other than 0 counts as bought.
        if (level == -1) {
            levelId = curLevelID;
        } else {
            levelId = level;
        }
        int degree = PlayerUtils.GetInt("IsCurLevelDegreeBuyed" + levelId, 0);
        if (degree == 0) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 购买难度
    /// </summary>
    public int GetCurLevelDegree() {
        return PlayerUtils.GetInt("IsCurLevelDegreeBuyed" + curLevelID, 0);
    }

    public void BuyCurLvelDegree(int degree) {
        // Stores the degree under the same per-level key that IsCurLevelDegreeBuyed reads, then
        // broadcasts UI_LevelDegreeBuyEvent with the level ID.
        PlayerUtils.Save("IsCurLevelDegreeBuyed" + curLevelID, degree);
        UI_LevelDegreeBuyEvent buyEvent = new UI_LevelDegreeBuyEvent(curLevelID);
        GameEventDispatcher.dispatcherEvent("UI_LevelDegreeBuyEvent", buyEvent);
    }



    private void OnDisable() {
        // Stamina state is written whenever this component is disabled.
        PhysicalSystem.instance.Save();
    }

    /// <summary>
    /// 大关卡数目
    /// </summary>
    /// <returns></returns>
    public int GetBigLevelCount() {
        // Chapters hold 100 levels. Example: 250 levels give 3 chapters, the last holding 50; 200 give 2.
        return (levelMessages.Count - 1) / 100 + 1;
    }

    public string GetBigLvelName(int i) {
        return "第" + i + "关";
    }

    public int GetNowChapter() {
        // Example: curLevelID 150 gives chapter 2, and 100 chapter 1.
        return (curLevelID - 1) / 100 + 1;
    }

    public int GetChapterLevelNumber(int index) {
        if (index == GetBigLevelCount()) {
            // Only the last chapter can be partial. Example: with 250 levels, chapter 3 holds 250
            // - 200 = 50; any other index gives 100.
            return (levelMessages.Count - (index - 1) * 100);
        }
        else {
            return 100;
        }
    }

    public int GetChapterSoecialNum(int index) {
        return 5;
    }

    /// <summary>
    /// 章节中第一个关卡的ID
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int FirstLevelInChapter(int index) {
        // Example: chapter 2 starts at 101.
        return (index - 1) * 100 + 1;
    }

    /// <summary>
    /// 获得章节中第一个特殊关卡的ID
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int FirstSpecialLevelInChapter(int index) {
        int firstLevel = FirstLevelInChapter(index);
        int count = 0;
        // Counts the special levels that open before the chapter's first level. When the config is
        // ordered by openLevelId, this equals the list position of the chapter's first special
        // level. Example: chapter 1 starts at 1, so the count is 0.
        for (int i = 0; i < specialLevelMessage.Count;i++) {
            if (specialLevelMessage[i].openLevelId < firstLevel)
                count++;
        }
        return count;

    }

    /// <summary>
    /// 章节中最后一个关卡的ID
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public int GetLastLevelInChapter(int index) {
        // Example: with 250 levels, chapter 3 runs from 201 to 201 + 50 - 1 = 250.
        return FirstLevelInChapter(index) + GetChapterLevelNumber(index) - 1;
    }

    /// <summary>
    /// 获取章节中所有已经开放的特殊关卡
    /// </summary>
    /// <param name="chapterIndex"></param>
    /// <returns></returns>
    public List<SpecialLevelConfig> GetSpecialLevels(int chapterIndex) {
        int firstLevel = FirstLevelInChapter(chapterIndex);
        int nowIndex = getNextChanllegeLevel();
        int lastLevel = GetLastLevelInChapter(chapterIndex);
        // nowIndex becomes the smaller of the next challenge level and the chapter's last level; 0
        // falls back to the last level. Specials with openLevelId in [first level, nowIndex) are
        // returned. Example: chapter 1 with next challenge 10 returns specials opening at 1 to 9.
        nowIndex = nowIndex < lastLevel ? nowIndex : lastLevel;
        if (nowIndex == 0)
            nowIndex = lastLevel;
        List<SpecialLevelConfig> result = new List<SpecialLevelConfig>();
        foreach (SpecialLevelConfig config in specialLevelMessage) {
            if (config.openLevelId >= firstLevel && config.openLevelId < nowIndex)
                result.Add(config);
        }
        return result;
    }

    public SpecialLevelConfig GetSpecialMessage(int id) {
        foreach(SpecialLevelConfig config in specialLevelMessage) {
            if (config.id == id)
                return config;
        }
        // Returns null when no loaded config has this id.
        return null;
    }


    public void ShowSpecialPage(int index) {
        SpecialLevelConfig config = GetSpecialMessage(index);
        int type = 0;
        // The id must match a loaded config. Random.Range with ints excludes the upper bound, so
        // random pages are types 1 to 4.
        if (config.isRandom) {
            type = UnityEngine.Random.Range(1, 5);
        }
        else {
            type = config.pageType;
        }
        ModelLevelUIController.ModelLevelImpl.ShowSpecialPage((PageType)type);
    }

    public int lastLevelIndex() {
        return ModelLevelCompleteManager.instance.NextChallengeLevel();
    }

    public int getLevelLength() {
        return getLevelNumber();
    }

    public GameObject GetCardPrefab() {
        return Resources.Load("UI/PushCardPrefab") as GameObject;
    }

    public GameObject GetRolePropertyEffect() {
        return Resources.Load("UI/RolePropertyEffect") as GameObject;
    }
    /// <summary>
    /// 玩家是否第一次进入关卡页面？
    /// </summary>
    public bool IsFirstEnterGameLevelPanel {
        get {
            // Reads true until any assignment. Every assignment stores 1, whatever value is
            // assigned.
            return PlayerUtils.GetInt("IsFirstEnterGameLevelPanel", 0) == 0;
        }
        set {
            PlayerUtils.Save("IsFirstEnterGameLevelPanel", 1);
        }
    }

    public string GetTypeNmae(LevelType type) {
        // CatchNPC and CatchRide share one label, and unlisted types get the default label.
        switch (type) {
            case LevelType.KillBoss:
                
                return "BOSS战";
                    

            case LevelType.KillEnemy:
                return "塔防战";
                
            case LevelType.CatchNPC:
            case LevelType.CatchRide:
                return "追逐赛";

            case LevelType.GetProp:
                return "道具赛";

            case LevelType.GetPickup:
                return "收集赛";

            case LevelType.RunDistance:
                return "距离赛";
                
            default:
                return "正常赛";
                
        }
    }

 


    /// <summary>
    /// Static copy of isLevelNew, refreshed in OnEnable. It picks between the two sprite-name sets
    /// returned by the properties below.
    /// </summary>
    public static bool isLevelListNew = false;
    public bool isLevelNew = false;

    private void OnEnable() {
        isLevelListNew = isLevelNew;
    }


    public string levelCloseBac {
        get {
            if (isLevelListNew) {
                return "gq_tuopan_blue";
            }
            return "blue_star";
        }
    }

    public string levelOpenBac {
        get {
            if (isLevelListNew) {
                return "gq_tuopan_yellow";
            }
            return "yellow_star";
        }
    }

    public string levelSpecialBac {
        get {
            if (isLevelListNew) {
                return "gq_tuopan_blue";
            }
            return "blue_star";
        }
    }

    public string levelOpenLine {
        get {
            if (isLevelListNew) {
                return "gq_jiantou";
            }
            return "yellow_line";
        }
    }

    public string levelCloseLine {
        get {
            if (isLevelListNew) {
                return "gq_jiantou";
            }
            return "blue_line";
        }
    }

    public string levelNowLine {
        get {
            if (isLevelListNew) {
                return "gq_jiantou";
            }
            return "red_line";
        }
    }

    public int LastSpecialIndex {
        get {
            return PlayerUtils.GetInt("UILastSpecialIndex", 0);
        }
        set {
            PlayerUtils.Save("UILastSpecialIndex", value);
        }
    }

    public int RolePropertyTouchCount {
        get {
            return PlayerUtils.GetInt("UIRolePropertyTouchCount", 0);
        }
        set {
            PlayerUtils.Save("UIRolePropertyTouchCount", value);
        }
    }


    public void LoadSpecialLevelConfig() {
        // Loads the list into specialLevelMessage by reference and registers a callback that
        // reloads it when a config named SpecialLevelConfig updates.
        FileUtil.loadConfig("SpecialLevelConfig", ref specialLevelMessage, OnSpecialCfgUpdateResult, false);
    }

    private void OnSpecialCfgUpdateResult(string cfgName) {
        if (cfgName == "SpecialLevelConfig") {
            LoadSpecialLevelConfig();
        }
    }

    [ContextMenu("创造加油站配置文件")]
    public void CreateSpecialLevelConfig() {
        List<SpecialLevelConfig> data = new List<SpecialLevelConfig>();
        // Editor helper that writes ten entries with ids 1 to 10 and openLevelId 1, 5, 9, and so
        // on up to 37. Entries with ids 7 to 10 are marked random.
        for (int i = 0; i < 10; i++) {
            SpecialLevelConfig config = new SpecialLevelConfig();
            config.id = i + 1;
            config.openLevelId = i * 4 + 1;
            config.pageType = UnityEngine.Random.Range(1, 5);
            config.isRandom = i > 5;
            data.Add(config);
        }
        FileUtil.writeConfigToFile("SpecialLevelConfig", data, false);
    }

}
