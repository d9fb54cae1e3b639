/*
 * Shows a time-limited special level entry that counts down and then removes itself. showLevel
 * picks the label and sprite by type, restores or creates a saved end timestamp keyed by level id,
 * and Update counts down to it. When time runs out, or an EnterSpecialLevel event names this
 * level, DestroySelf saves a completed flag and destroys the object, so later showLevel calls for
 * that level destroy it at once. Update does nothing until showLevel has run, because isShow
 * starts false.
 */
using UnityEngine;
using System;

/// <summary>
/// 挑战关中的特殊关，远古遗迹和欧克瑟的宝藏，限时出现
/// </summary>
public class SpecialLevel : MonoBehaviour
{
    /// <summary>
    /// The level id is appended to this key, and an extra "Completed?" suffix forms the completion
    /// flag key.
    /// </summary>
    private const string EndTime = "Special_Level_EndTime";
    public UILabel levelName;
    public UISprite levelSprite;
    public UILabel remainTime;

    public GameObject liuxing_right;
    public GameObject liuxing_left;
    public GameObject body;

    private bool isShow;
    private ModelLevel_SpecialData data;
    private DateTime endTime;
    void Awake()
    {
        isShow = false;
        liuxing_right.SetActive(false);
        liuxing_left.SetActive(false);
        body.SetActive(false);
    }

    public void showLevel(ModelLevel_SpecialData data, float xPosition)
    {
        this.data = data;
        //判断是否完成，如果完成则消失
        if (PlayerUtils.GetInt(EndTime + data.levelId + "Completed?", 0) == 1)
        {
            DestroySelf();
            return;
        }
        if (data.typeId == 0)
        {
            levelName.text = "远古遗迹";
            levelSprite.spriteName = "special_1";
        }
        else
        {
            levelName.text = "欧克瑟的宝藏";
            levelSprite.spriteName = "special_2";
        }
        string savedEndTime = PlayerUtils.GetString(EndTime + data.levelId, "0");
        // "0" means no end time was saved, so this is the first appearance: a meteor plays on the
        // side chosen by xPosition, the body appears after 0.5s, and the end is now plus data.time
        // minutes.
        if (savedEndTime == "0")
        {
            if (xPosition >= 0)
            {
                this.liuxing_left.SetActive(true);
            }
            else
            {
                this.liuxing_right.SetActive(true);
            }
            Invoke("TrueShow", 0.5f);
            endTime = DateTime.Now.AddMinutes(data.time);
        }
        else
        {
            Invoke("TrueShow", 0.1f);
            // The saved value holds DateTime ticks, as written below.
            endTime = new DateTime(Int64.Parse(savedEndTime));
        }
        // This is rewritten on every call; when the time was restored, the stored value stays the
        // same.
        PlayerUtils.Save(EndTime + data.levelId, endTime.Ticks.ToString());
        isShow = true;
        //监听特殊关进入事件
        GameEventDispatcher.addListener(EnterSpecialLevel._TAG, OnEnterSpecialGame);
    }

    public void TrueShow()
    {
        body.SetActive(true);
        liuxing_right.SetActive(false);
        liuxing_left.SetActive(false);
    }

    void Update()
    {
        if (isShow)
        {
            if (DateTime.Now < endTime)
            {
                int seconds = (int)(endTime - DateTime.Now).TotalSeconds;
                // The seconds are truncated, so with 125 seconds left the label shows "02:05后消失".
                this.remainTime.text = (seconds / 60).ToString("D2") + ":" + (seconds % 60).ToString("D2") + "后消失";
            } 
            else
            {
                isShow = false;
                DestroySelf();
            }
        }
    }

    void OnDestroy()
    {
        // The string literal is the same value as EnterSpecialLevel._TAG.
        GameEventDispatcher.removeListener("EnterSpecialLevel", OnEnterSpecialGame);
    }

    /// <summary>
    /// 监听特殊关进入战斗的事件
    /// </summary>
    public void OnEnterSpecialGame(object sender, GameEvent evt)
    {
        EnterSpecialLevel enterevt = (EnterSpecialLevel)evt;
		Debug.LogError ("收到了事件" + enterevt.fromLevel);
		if (enterevt.fromLevel == data.levelId)
            DestroySelf();
    }

    public void OnClickButton()
    {
        // This only records the level to enter; the click does nothing else here.
        ModelLevel_Gamelevel.self.curSelectLevelId = data.enterLevelId;
		Debug.LogError("Date.Levelid:"+data.levelId);
    }

    void DestroySelf()
    {
        // The flag is set both on timeout and on entry, so the level stays gone after a restart.
        PlayerUtils.Save(EndTime + data.levelId + "Completed?",1);
        Destroy(gameObject);
    }
}
public class EnterSpecialLevel : GameEvent
{
    public const string _TAG = "EnterSpecialLevel";
    public int fromLevel;

    public EnterSpecialLevel(int fromLevel) : base(_TAG)
    {
        this.fromLevel = fromLevel;
    }
}
