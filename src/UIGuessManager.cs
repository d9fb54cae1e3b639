using System.Collections.Generic;

/// <summary>
/// One card of the guess big-or-small activity: the prize, the token a guess costs, the item a
/// loss costs to keep the stars, and the chance of each star.
/// </summary>
[System.Serializable]
public class GuessConfig
{
    public int id;
    public int competition_version;
    public int rewarditem_id;
    public int use_itemid;
    public int use_itemnum;
    public int continue_itemid;
    public int coutinue_itemnum;
    public string chances;//每颗星猜中的机率(0-99)，逗号分隔
    public string ifsingle;//Y:奖励只能获得一次
    public string ifsavestars;//Y:保存猜中的星数
    public string fromserver;//Y:奖励由服务器发放
}

/// <summary>
/// One line the activity's broadcast may show, drawn by its chance.
/// </summary>
[System.Serializable]
public class GuessBroadCastConfig
{
    public float chance;
    public string desc;
    public string itemname;
    public int itemnum;
}

/// <summary>
/// The "GuessConfig" config: the competition version now running, the broadcast settings, every
/// card and the broadcast lines.
/// </summary>
[System.Serializable]
public class GuessActivityConfig
{
    public int curCompetition_version;
    public bool isUseBroadCast;
    public float BroadCast_MaxTime;//两次播报之间最长的秒数
    public List<GuessConfig> guessConfigs = new List<GuessConfig>();
    public List<GuessBroadCastConfig> broadCastConfigs = new List<GuessBroadCastConfig>();
}

/// <summary>
/// The guess big-or-small activity's configs. The card in play is the one saved for the current
/// competition version ("GuessCompetitionVersion.&lt;version&gt;"), else the version's first card.
/// </summary>
public class UIGuessManager
{
    private const string c_fileNameGuess = "GuessConfig";

    private static UIGuessManager s_instance;

    public int guessCfgId;
    public Dictionary<int, GuessConfig> guessConfigList = new Dictionary<int, GuessConfig>();
    public List<GuessConfig> curcompetition_version_guessconfigList = new List<GuessConfig>();
    public int curCompetition_version;
    public bool isUseBroadCast;
    public float BroadCast_MaxTime;
    public float allchance;
    public List<GuessBroadCastConfig> gBroadCastConfigList = new List<GuessBroadCastConfig>();

    public static UIGuessManager SharedUIGuessManager()
    {
        if (s_instance == null)
        {
            s_instance = new UIGuessManager();
            s_instance.LoadConfig();
        }
        return s_instance;
    }

    private void LoadConfig()
    {
        GuessActivityConfig config = new GuessActivityConfig();
        FileUtil.loadConfig(c_fileNameGuess, ref config, OnCfgUpdateResult, false);
        guessConfigList.Clear();
        foreach (GuessConfig cfg in config.guessConfigs)
        {
            guessConfigList.Add(cfg.id, cfg);
        }
        isUseBroadCast = config.isUseBroadCast;
        BroadCast_MaxTime = config.BroadCast_MaxTime;
        gBroadCastConfigList = config.broadCastConfigs;
        allchance = 0;
        foreach (GuessBroadCastConfig bc in gBroadCastConfigList)
        {
            allchance += bc.chance;
        }
        init(config.curCompetition_version);
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName.Equals(c_fileNameGuess))
        {
            LoadConfig();
        }
    }

    public void init(int competition_version)
    {
        curCompetition_version = competition_version;
        curcompetition_version_guessconfigList.Clear();
        foreach (GuessConfig cfg in guessConfigList.Values)
        {
            if (cfg.competition_version == competition_version)
                curcompetition_version_guessconfigList.Add(cfg);
        }
        guessCfgId = PlayerUtils.GetInt("GuessCompetitionVersion." + competition_version, -1);
        if (!guessConfigList.ContainsKey(guessCfgId))
        {
            guessCfgId = curcompetition_version_guessconfigList[0].id;
        }
    }
}
