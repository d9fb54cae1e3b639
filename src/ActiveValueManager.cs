using System;

/// <summary>
/// Daily activity value: each source counts once a day toward the day's activity, kept in
/// PlayerUtils under a key of the day.
/// </summary>
public class ActiveValueManager
{
    private const string Prefix = "ActiveValue";
    private const string First_Select_Level = "ActiveValue_IsFirstSelectLevel";

    private static ActiveValueManager _instance;

    public static ActiveValueManager instance {
        get {
            if (_instance == null) {
                _instance = new ActiveValueManager();
            }
            return _instance;
        }
    }

    private ActiveValueManager() { }

    /// <summary>
    /// True until the player has left the level selection once.
    /// </summary>
    public bool IsFirstSelectLevel {
        get {
            return PlayerUtils.GetInt(First_Select_Level, 1) == 1;
        }
        set {
            PlayerUtils.Save(First_Select_Level, value ? 1 : 0);
        }
    }

    public void AddActivityValue(ActiveValueSrcID srcId) {
        PlayerUtils.Save(GetKey(srcId), PlayerUtils.GetInt(GetKey(srcId), 0) + 1);
    }

    public bool IsCompleteActivity(ActiveValueSrcID srcId) {
        return PlayerUtils.GetInt(GetKey(srcId), 0) > 0;
    }

    private static string GetKey(ActiveValueSrcID srcId) {
        return Prefix + DateTime.Now.ToString("yyyyMMdd") + (int)srcId;
    }
}
