/*
 * Runs the online-reward button: it loads a list of reward tiers from config and, every frame,
 * shows either a countdown to the next claim or a claim label, switching an effect on once a claim
 * is possible. The claim count and the last-claim time are kept in player storage under keys that
 * include today's date, so the count starts over each day. The next tier is the claim count plus
 * one, held at the last tier.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 在线奖励
/// </summary>
public class Online_Reward_Mananger : MonoBehaviour
{
    public const string File_Name = "Online_Reward_Config";
    public static string Online_Prefix = "OnlineReward";
    public static string Online_Last_Get_Time = "Last_Get_Time";
    public static string Online_Get_Time = "Get_Time";
    //冷却时间
    public UILabel remainTime;
    public GameObject effect;
    public static Online_Reward_Mananger instance;
    //奖励资源
    public List<OnlineRewardData> rewardDatas;

    void Awake()
    {
        instance = this;
        rewardDatas = new List<OnlineRewardData>();
        LoadConfig();
    }
    public void LoadConfig()
    {
        List<OnlineRewardData> datas = new List<OnlineRewardData>();
        // When this config is reloaded, OnCfgUpdateResult calls LoadConfig again and rebuilds
        // rewardDatas.
        FileUtil.loadConfig<List<OnlineRewardData>>(File_Name, ref datas, OnCfgUpdateResult, false);
        rewardDatas.Clear();
        foreach (OnlineRewardData data in datas)
        {
            data.anaylseData();
            rewardDatas.Add(data);
        }
    }
    private void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName == File_Name)
        {
            LoadConfig();
        }
    }
    void Update()
    {
        RefreshTime();

    }

    public void OnGetReward()
    {
        AldeniaManager.instance.logSender.SendPageLog(false, "关卡列表", "在线奖励按钮", "");
        UIManager.instance.ShowPanel("OnLineRewardShopPanel", 0);

    }

    public void RefreshTime()
    {
        remainTime.text = GetTimeShow();
        if (GetCanGetReward())
        {
            effect.SetActive(true);
        }
        else
        {
            effect.SetActive(false);
        }
    }

    public void SetRewardState()
    {
        // Call this after a claim, so that GetReward, GertReardPrice and the countdown then use
        // the next tier and restart from now.
        int getTimes = PlayerUtils.GetInt(GetTime()) + 1; //下一次领取次数
        PlayerUtils.Save(Online_Prefix + getToday() + Online_Get_Time, getTimes);

        PlayerUtils.Save(Online_Prefix + getToday() + Online_Last_Get_Time, System.DateTime.Now.Ticks.ToString());
    }

    public List<Item> GetReward(int index = 0)
    {
        int getTimes = PlayerUtils.GetInt(GetTime()) + 1; //下一次领取次数
        // Holds the index at the last tier, and needs at least one tier: with 3 tiers and 5 claims
        // today, getTimes goes from 6 to 3.
        if (getTimes > rewardDatas.Count)
            getTimes = rewardDatas.Count;
        return rewardDatas[getTimes - 1].getRewards(index);
    }
  
    public int GertReardPrice()
    {
        int getTimes = PlayerUtils.GetInt(GetTime()) + 1; //下一次领取次数
        if (getTimes > rewardDatas.Count)
            getTimes = rewardDatas.Count;
        return rewardDatas[getTimes - 1].priceID;
    }

    public string GetTimeShow()
    {
        int seconds = GetDistanceTime();
        // For example, 125 seconds gives "02:05", and zero or less shows the claim label.
        return seconds > 0 ? (seconds / 60).ToString("D2") + ":" + (seconds % 60).ToString("D2") : "领取";
    }

    public bool GetCanGetReward()
    {
        return GetDistanceTime() <= 0;
    }

    private int GetDistanceTime()
    {
        int getTimes = PlayerUtils.GetInt(GetTime()) + 1; //下一次领取次数
        int waitMinutes = getTimes < rewardDatas.Count ? rewardDatas[getTimes - 1].time : rewardDatas[rewardDatas.Count - 1].time;
        String timeKey = LastGetTime();
        // If no time is saved today, the default is DateTime's zero ticks, so the elapsed time is
        // huge and the first claim is ready at once.
        DateTime lastTime = new DateTime(long.Parse(PlayerUtils.GetString(timeKey, new DateTime().Ticks + "")));
        return waitMinutes * 60 - (int)((DateTime.Now - lastTime).TotalSeconds);
    }
    public static string getToday()
    {
        // Keys built from this change at local midnight.
        return DateTime.Now.ToString("yyyyMMdd");
    }
    public static string LastGetTime()
    {
        return Online_Prefix + getToday() + Online_Last_Get_Time;
    }
    public static string GetTime()
    {
        return Online_Prefix + getToday() + Online_Get_Time;
    }
}
