using System.Collections.Generic;

/// <summary>
/// One configured offer: the offer shown on a level's screen (position 0 = level detail, 1 = win,
/// 2 = lose; levelId 0 = every level) or, with page set, the gift page pushed on that page
/// (PushPagePos). Loaded from the PushMessageConfig config.
/// </summary>
public class PushMessageConfig
{
    public const string File_Name = "PushMessageConfig";

    public int levelId;
    public int position = -1;
    public int page;
    public int itemIdOrDegree;
    public int priceId;
    public PushType pushType;
    public string positionDes;
    public string cardDes;

    private static List<PushMessageConfig> configs;

    static List<PushMessageConfig> Configs
    {
        get
        {
            if (configs == null)
            {
                configs = new List<PushMessageConfig>();
                FileUtil.loadConfig<List<PushMessageConfig>>(File_Name, ref configs, null, false);
            }
            return configs;
        }
    }

    public static PushMessage GetPushMessage(int levelId, int position)
    {
        foreach (PushMessageConfig config in Configs)
        {
            // A level difficulty already bought for this level is not offered again.
            if (config.position == position && (config.levelId == 0 || config.levelId == levelId)
                && !(config.pushType == PushType.levelDgeree && ModelLevelManager.instance.IsCurLevelDegreeBuyed(levelId)))
            {
                PushMessage message = new PushMessage();
                message.itemIdOrDegree = config.itemIdOrDegree;
                message.priceId = config.priceId;
                message.pushType = config.pushType;
                message.positionDes = config.positionDes;
                message.cardDes = config.cardDes;
                return message;
            }
        }
        return null;
    }

    /// <summary>
    /// Shows the gift page when one is configured for this page.
    /// </summary>
    public static void PushPage(int page)
    {
        foreach (PushMessageConfig config in Configs)
        {
            if (config.page == page)
            {
                UIManager.instance.ShowPanel(PanelNames.GifPanel);
                return;
            }
        }
    }
}
