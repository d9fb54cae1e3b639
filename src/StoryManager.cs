/*
 * Loads story rows, finds the story for a level and moment, and opens the story panel at most once
 * per level. Initialize builds storys from the StoryConfig table and runs again when that table is
 * updated. ShowStoryPanel and IsShowStoryPanelBegin look up the position 1 and 2 stories, record
 * the level through PlayerUtils and hand the story to StoryPanel. The stored callback runs later
 * through DoCallBack, which StoryPanel calls when the story closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class StoryManager : MonoBehaviour 
{
    public delegate void  AfterStory();
    /// <summary>
    /// Set in Awake, so it points to the last StoryManager that woke.
    /// </summary>
    public static StoryManager instance; 
    public StoryClass[] storys;

    
    public List<StoryConfig> scs;

     AfterStory  OnStoryFinished;
	void Awake ()
    {
        instance = this;
    }

  
    /// <summary>
    /// 初始化  获取配表的故事
    /// </summary>
    public void Initialize()
    {
        List<StoryConfig> cfgs = new List<StoryConfig>();
        // storys is built again from scratch on each call, so earlier StoryClass objects are
        // dropped.
        FileUtil.loadConfig("StoryConfig", ref cfgs, OnCfgUpdateResult, false);
        scs = cfgs;

        storys = new StoryClass[cfgs.Count];
        for (int i = 0; i < cfgs.Count; i++)
        {
            storys[i] = new StoryClass(cfgs[i]);
        }
    }
    
    /// <summary>
    /// 配置表热更新
    /// </summary>
    void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName == "StoryConfig")
        {
            Initialize();
        }
    }
    /// <summary>
    /// 获取指定第几关，并是哪个位置的故事
    /// </summary>
    /// <param name="levelId">第几关</param>
    /// <param name="position">故事位置</param>
    /// <returns></returns>
    public StoryClass GetStory(int levelId,int position)
    {
        // This is a linear scan, so if rows repeat a level and position the first one wins.
        for (int i = 0; i < storys.Length; i++)
        {
            if (storys[i].levelId == levelId)
            {
                // A story whose config columns do not match has no lines and is not shown.
                if (storys[i].storyPosition == position && storys[i].contentArry != null)
                {
                    return storys[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// 显示最新故事  （完成关卡）
    /// </summary>
    public void ShowStoryPanel(AfterStory _callBack = null)
    {
        // The callback is replaced even when no story is shown, and it is kept until DoCallBack
        // runs it.
        OnStoryFinished = _callBack;
        int levelID = ModelLevelManager.instance.lastLevelIndex();
        StoryClass sc = StoryManager.instance.GetStory(levelID, 1);
        if (sc != null)
        {
            // Levels only count upward. With LastStoryFrontLevel 5, finishing level 3 or 5 shows
            // nothing, while level 6 shows its story and stores 6.
            if (levelID > LastStoryFrontLevel)
            {
                LastStoryFrontLevel = levelID;
                UIManager.instance.ShowPanel("StoryPanel", 0);
                StoryPanel.instance.Refresh(sc);
            }
        }
    }
    /// <summary>
    /// 是否显示故事（开始关卡）
    /// </summary>
    public bool IsShowStoryPanelBegin(AfterStory _callBack = null)
    {
        OnStoryFinished = _callBack;
        int levelID = ModelLevelManager.instance.CurLevelID;
        StoryClass sc = StoryManager.instance.GetStory(levelID, 2);
        if (sc != null)
        {
            if (levelID > LastStoryBeginLevel)
            {
                LastStoryBeginLevel = levelID;
                UIManager.instance.ShowPanel("StoryPanel", 0);
                StoryPanel.instance.Refresh(sc);
                // True tells the caller the panel is open and that the callback runs when it
                // closes.
                return true;
            }
        }
        return false;
    }
   
    /// <summary>
    /// 剩余回调函数
    /// </summary>
    public void DoCallBack()
    {
        if (OnStoryFinished != null)
        {
            OnStoryFinished();
            // Cleared after the call, so each callback runs at most once.
            OnStoryFinished = null;
        }
    }

    #region USE_PLAYERPREFS
    public int LastStoryFrontLevel
    {
        get
        {
            // Defaults to 0, so the first story of any level above 0 is shown.
            return PlayerUtils.GetInt("LastStoryFrontLevel", 0);
        }
        set
        {
            PlayerUtils.Save("LastStoryFrontLevel", value);
        }
    }
    public int LastStoryBeginLevel
    {
        get
        {
            return PlayerUtils.GetInt("LastStoryBeginLevel", 0);
        }
        set
        {
            PlayerUtils.Save("LastStoryBeginLevel", value);
        }
    }

    public int LastStorySpecialLevel
    {
        get
        {
            return PlayerUtils.GetInt("LastStorySpecialLevel", 0);
        }
        set
        {
            PlayerUtils.Save("LastStorySpecialLevel", value);
        }
    }
    #endregion
}
