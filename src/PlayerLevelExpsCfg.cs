using System;

/// <summary>
/// 玩家经验等级配置
/// </summary>
[Serializable]
public class PlayerLevelExpsCfg 
{
    /// <summary>
    /// 最大等级
    /// </summary>
    public int maxLevel = 100;

    /// <summary>
    /// 每个等级对应的经验，下划线分割。如：600_100_200
    /// </summary>
    public string exps = "60_100_200";
}
