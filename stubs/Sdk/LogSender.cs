// Stands in for the analytics log sender (LogSender.SaveIntentPayInfo, AldeniaManager.instance.logSender.SendPageLog): writes the logs to Debug.Log.
using UnityEngine;

public class LogSender
{
    public static void SaveIntentPayInfo(PayReason reason, int itemId, int level, int targetLevel, PayPos pos, string extra)
    {
        Debug.Log("Pay intent: " + reason + " item " + itemId + " level " + level + " -> " + targetLevel + " at " + pos + " " + extra);
    }

    public void SendPageLog(bool isEnter, string page, string button, string extra)
    {
        Debug.Log("Page log: " + page + " / " + button + (isEnter ? " (enter) " : " ") + extra);
    }
}
