/*
 * Sends level-screen button clicks and page openings to the shared log sender, passing the enum's
 * number as the id.
 */
using SojoyPlatform;

public class ModelLeveLDebugLog {
    /// <summary>
    /// 记录按钮点击日志
    /// </summary>
    public static void SendButtonLog(ModelLevelButtonID btnId) {
        // False marks a button click; for example, the level button sends id 38.
        JoymengManager.instance.logSender.SendDebugLog(false, (int)btnId, "");
    }

    /// <summary>
    /// 记录界面打开
    /// </summary>
    public static void SendPageLog(ModelLevelPageID pageId) {
        // True marks a page opening; for example, the level description page sends 20.
        JoymengManager.instance.logSender.SendDebugLog(true, (int)pageId, "");
    }
}
