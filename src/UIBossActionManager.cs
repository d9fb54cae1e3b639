/*
 * Singleton that loads each boss's action table from "BossActionConfig" and builds the list of
 * boss animations for a level. Awake publishes the instance, and Initialize loads the file with a
 * callback that reloads it on update. GetBossActions asks every boss for its entry on the level,
 * tags each entry and sorts the list. Two context-menu helpers write config files.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 管理boss的动画状态的统计数据
/// </summary>
public class UIBossActionManager : MonoBehaviour
{

    //单例模式
    public static UIBossActionManager instance;

    //boss的动作配置信息
    List<UIBossAction> bossConfigs = new List<UIBossAction>();

    //boss的动作配置信息(关卡的动作配置信息)
    List<levelActionConfig> levelActions = new List<levelActionConfig>();

    void Awake()
    {
        instance = this;
    }

    public void Initialize()
    {
        //读取boss动作顺序配置文件
        FileUtil.loadConfig<List<UIBossAction>>("BossActionConfig", ref bossConfigs, OnCfgUpdateResult, false);
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        //读取boss动作顺序配置文件
        if (cfgName == "BossActionConfig")
        {
            Initialize();
        }
    }

    /// <summary>
    /// 根据id获取动作执行顺序表
    /// </summary>
    /// <param name="bossId">boss的id</param>
    /// <returns></returns>
    public UIBossAction GetBossAction(int bossId)
    {
        foreach (UIBossAction config in bossConfigs)
        {
            if (config.boosId == bossId)
            {
                // The first boss with a matching id wins, and null is returned when none matches.
                return config;
            }
        }
        return null;
    }

    /// <summary>
    /// 获取boss关卡播放的动作表
    /// </summary>
    /// <param name="levelId">关卡id</param>
    /// <returns></returns>
    public List<levelActionConfig> GetBossActions(int levelId)
    {
        List<levelActionConfig> actions = new List<levelActionConfig>();
        for (int i = 0; i < bossConfigs.Count; i++)
        {
            levelActionConfig levelAction = bossConfigs[i].GetLvelConfig(levelId);
            if (levelAction != null)
            {
                // boosId is not serialized on the entry, so the boss id and sprite are copied onto
                // it here.
                levelAction.boosId = bossConfigs[i].boosId;
                levelAction.spriteName = bossConfigs[i].spriteName;
                actions.Add(levelAction);
            }
        }

        // Sorted by position. OrderBy is stable, so bosses on the same position keep their config
        // order.
        return actions.OrderBy(s => s.positionId).ToList();
    }

    [ContextMenu("修改boss动画配置文件")]
    private void CreateBossActionConfig()
    {
        // This is the same list as bossConfigs, so the loaded configs change in memory before
        // being written.
        List<UIBossAction> config = bossConfigs;

        for (int i = 0; i < config.Count; i++)
        {
            config[i].actionsId = "1,2,3";
        }

        FileUtil.writeConfigToFile<List<UIBossAction>>("BossActionConfig", config, false);

    }

    [ContextMenu("修改关卡动画配置文件")]
    private void CreateLevelConfig()
    {
        List<levelActionConfig> config = new List<levelActionConfig>();
        // Writes four entries whose action, level and position ids each run 1 to 4 together.
        for (int i = 0; i < 4; i++)
        {
            levelActionConfig levelAction = new levelActionConfig();
            levelAction.actionId = i + 1;
            levelAction.levelId = i + 1;
            levelAction.positionId = i + 1;
            config.Add(levelAction);
        }

        FileUtil.writeConfigToFile<List<levelActionConfig>>("BossActionLevelConfig", config, false);
    }
}
