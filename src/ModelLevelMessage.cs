/*
 * Holds one level's config row as serialized fields, plus the arrays that analyzeData parses from
 * its strings. The manager calls analyzeData on each loaded row before use; until then the private
 * parsed fields stay null. Star thresholds drive scoring in getResultStarNum, where time-limit
 * levels treat lower scores as better. CompareTo orders rows by levelID for List.Sort.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class ModelLevelMessage : IComparable
{
    /// <summary>
    /// 关卡ID
    /// </summary>
    public int levelID;
    /// <summary>
    /// 内部类型
    /// </summary>
    public int levelType;
    /// <summary>
    /// 目标ID
    /// </summary>
    public string levelTargetID;
    /// <summary>
    /// UI显示类型
    /// </summary>
    public int UILevelType;
    /// <summary>
    /// UI界面关卡图标
    /// </summary>
    public string iconSpriteName;
    /// <summary>
    /// 关卡目标描述模板
    /// </summary>
    public string targetDescription;
    /// <summary>
    /// 关卡消耗体力
    /// </summary>
    public int physicalConsumption;
    /// <summary>
    /// 关卡描述
    /// </summary>
    public string description;

    /// <summary>
    /// 需要截取的难度类型
    /// </summary>
    public int degree;

    /// <summary>
    /// 星级总数关卡开启条件
    /// </summary>
    public int open_need_starNum = 0;

    /// <summary>
    /// 目标后缀
    /// </summary>
    public string Unit;
    /// <summary>
    /// 星级规则,小于表示赢，大于时表示输
    /// </summary>
    public string Star_Condition_Str;
    /// <summary>
    /// 星级奖励（总共3个）
    /// </summary>
    public string Star_Reward_Str;
    /// <summary>
    /// 礼包
    /// </summary>
    public string Gift_Package_Reward_Str;
    /// <summary>
    /// 通关概率奖励
    /// </summary>
    public string level_reward_items_Str;
    /// <summary>
    /// Parsed alongside level_reward_items_Str; entry i is the chance value for item i.
    /// </summary>
    public string level_reward_probability_Str;
    /// <summary>
    /// VIP奖励
    /// </summary>
    /// 
    public string VIP_Reward_Str;

    /// <summary>
    /// Caches filled by analyzeData. NonSerialized keeps them out of the serialized row.
    /// </summary>
    [NonSerialized]
    private List<Item>[] _Star_Reward;
    [NonSerialized]
    private List<Item> _Gift_Package_Reward;
    [NonSerialized]
    private List<Item>[] _VIP_Reward;
    [NonSerialized]
    private int[] _Star_Condition;
    /// <summary>
    /// Maps each completion reward item to its chance value, which getLevelCompleteReward draws
    /// against.
    /// </summary>
    [NonSerialized]
    private Dictionary<Item, int> _Level_Reward;
    /// <summary>
    /// 限时时间
    /// </summary>
    public int limitTime;
    /// <summary>
    /// 最小目标
    /// </summary>
    public int minNumber;

    /// <summary>
    /// 结束第几个满足条件
    /// </summary>
    [NonSerialized]
    private int numberOfCoundGameOver;
    /// <summary>
    /// 目标Id数组
    /// </summary>
    [NonSerialized]
    private int[] targetIdArry;
    /// <summary>
    /// 战斗中问号中的图片
    /// </summary>
    public string gameTweenIconSprite;

    /// <summary>
    /// 转换数据
    /// </summary>
    public void analyzeData() {

        _Star_Reward = ModelLevelUtil.ChangeStringToItemListArray(Star_Reward_Str);
        _VIP_Reward = ModelLevelUtil.ChangeStringToItemListArray(VIP_Reward_Str);
        _Gift_Package_Reward = ModelLevelUtil.ChangeStringToItems(Gift_Package_Reward_Str);
        // Thresholds are '#'-separated integers, one per star, and int.Parse throws
        // FormatException on a non-numeric part. Example: "10#20#30" gives {10, 20, 30}.
        string[] parts = Star_Condition_Str.Split('#');
        _Star_Condition = new int[parts.Length];
        for (int i = 0; i < _Star_Condition.Length; i++) {
            _Star_Condition[i] = int.Parse(parts[i]);
        }

         // Target IDs are comma-separated integers, parsed the same way.
         parts= levelTargetID.Split(',');
        targetIdArry = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++) {
            targetIdArry[i] = int.Parse(parts[i]);
        }

        List<Item> items = ModelLevelUtil.ChangeStringToItems(level_reward_items_Str);
        List<int> probabilities = ModelLevelUtil.ChangeStringToIntList(level_reward_probability_Str);
        _Level_Reward = new Dictionary<Item, int>();
        // Items and probabilities are paired by index, so the probability list needs at least as
        // many entries as there are items.
        for (int i = 0; i < items.Count; i++) {
            _Level_Reward.Add(items[i], probabilities[i]);
        }

        // Time-limit levels end at minNumber. Other levels end at the last threshold, for example
        // 30 for {10, 20, 30}.
        numberOfCoundGameOver = UILevelType == (int)UIModeType.TimeLimit ? minNumber : _Star_Condition[_Star_Condition.Length - 1];

    }
    /// <summary>
    /// 获得目标集合
    /// </summary>
    /// <returns></returns>
    public int[] GetTargetIdArry() {
        return targetIdArry;
    }
    /// <summary>
    /// 获得结束星级条件
    /// </summary>
    /// <returns></returns>
    public int getFinishGameNumber() {
        return numberOfCoundGameOver;
    }
    /// <summary>
    /// 获取限时时间
    /// </summary>
    /// <returns></returns>
    public int getLimitTime() {
        return limitTime;
    }

    /// <summary>
    /// 根据VIP等级获得物品
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public List<Item> getVIPRewardByVIPLevel( int level ) {
        //通过level截取对应的Vip位置
        level = level > _VIP_Reward.Length ? _VIP_Reward.Length : level;
        // Clamps the level to the number of VIP tiers. With 3 tiers, level 5 reads index 2 and
        // level 1 reads index 0; level 0 or less gives a new empty list.
        return level <= 0 ? new List<Item>() : _VIP_Reward[level - 1];
    }

    public string getTargetDescription(int starNum) {
        // starNum is clamped to 0 through Length - 1 and used as the index, then every X in the
        // template is replaced. Example: with {10, 20, 30}, starNum 1 gives 20 and starNum 5 gives
        // 30.
        starNum = starNum <= 0 ? 0 : (starNum >= _Star_Condition.Length ? _Star_Condition.Length - 1 : starNum);
        return targetDescription.Replace("X", _Star_Condition[starNum].ToString());
    }

    public string[] getTargetsDescription() {
        string[] target = new string[_Star_Condition.Length];
        for(int i = 0;i < _Star_Condition.Length; i++) {
            target[i] = getTargetSimpleMode(_Star_Condition[i]);
        }
        return target;
    }

    public List<string> getLevelRewardSpriteNames() {
        List<string> spriteNames = new List<string>();
        foreach(KeyValuePair<Item,int> pair in _Level_Reward) {
            spriteNames.Add(pair.Key.spriteName);
        }
        return spriteNames;
    }

    public int getResultStarNum(int score) {
        if (score <= 0) {
            return 0;
        }
        // Time-limit levels count lower as better, checked from the highest star down. Example:
        // with {60, 45, 30}, score 40 fails 30, passes 45 and gives 2.
        if (UILevelType == (int)UIModeType.TimeLimit) {
            //计时类游戏
            for (int i = _Star_Condition.Length; i > 0; i--) {
                if (score <= _Star_Condition[i - 1]) {
                    return i;
                }

            }
            return 0;
        }
        // Other levels count higher as better. Example: with {10, 20, 30}, score 25 fails 30,
        // passes 20 and gives 2; score 5 gives 0.
        for (int i = _Star_Condition.Length; i > 0; i--) {
            if (score >= _Star_Condition[i - 1])
                return i;
        }
        return 0;
    }
    /// <summary>
    /// 获得关卡的通关奖励
    /// </summary>
    /// <returns></returns>
    public List<Item> getLevelCompleteReward() {
        List<Item> items = new List<Item>();
        foreach(KeyValuePair<Item, int> pair in _Level_Reward) {
            // Each item is drawn independently, so any subset, including none, can be returned.
            if (ModelLevelUtil.Probability(pair.Value)) {
                items.Add(pair.Key);
            }
        }
        return items;
    }

    private string getTargetSimpleMode(int target) {
        return target.ToString() + Unit;
    }

    /// <summary>
    /// Orders by levelID. Comparing with anything that is not a ModelLevelMessage throws
    /// ArgumentException.
    /// </summary>
    public int CompareTo(object obj) {
        ModelLevelMessage message = obj as ModelLevelMessage;
        if (message == null)
            throw new ArgumentException("obj is not a ModelLevelMessage");
        return levelID.CompareTo(message.levelID);
        
    }

    #region Get
    /// <summary>
    /// These getters return the cached collections themselves, so callers that modify them modify
    /// this level's data.
    /// </summary>
    public List<Item>[] getStarReward() {
        return _Star_Reward;
    }

    public List<Item> getGiftPackageReward() {
        return _Gift_Package_Reward;
    }

    public Dictionary<Item, int> getLevelReward() {
        return _Level_Reward;
    }

    public int[] getStarCondition() {
        return _Star_Condition;
    }
    public List<Item>[] getVIPReward() {
        return _VIP_Reward;
    }

    #endregion

};
