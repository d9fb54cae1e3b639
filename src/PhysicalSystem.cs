/*
 * Tracks stamina, held as the Physical_Point item in ItemManager, which regains one point every
 * 300 seconds up to the limit. The singleton is created and loaded from PlayerUtils on first
 * access. Every read or spend first calls changeThePhysicalMessage to credit the time since
 * Last_Change_Time. The countdown to the next point, the last settlement time and the permanent
 * flag are saved under three keys. Permanent mode skips spending and regeneration.
 */
using System;
using UnityEngine;

public class PhysicalSystem
{
    /// <summary>
    /// Seconds per regenerated point.
    /// </summary>
    private const int Recover_Interval = 300;
    private const int Physical_Limit = 100;
    private const string Save_Remain = "Physical_RemainTime";
    private const string Save_LastChange = "Physical_LastChangeTime";
    /// <summary>
    /// Count is read from this reference after each ItemManager change.
    /// </summary>
    private Item physicalPoint;
    /// <summary>
    /// 剩余时间
    /// 单位：秒
    /// </summary>
    private int remainTime;
    /// <summary>
    /// 记录最后一次刷新时间
    /// </summary>
    private DateTime Last_Change_Time;
    private const string Permanent_Physical = "Physucal_isPermanent";
    private bool isPermanentPhysical = false;
    private PhysicalSystem() { }

    private static PhysicalSystem _instance;

    public static PhysicalSystem instance    {
        get   {
            if (_instance == null) {
                _instance = new PhysicalSystem();
                _instance.Read();
            }
            return _instance;
        }
    }
    /// <summary>
    /// 消耗体力点
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public bool costPhysicalPoint(int value) {
        // Permanent stamina succeeds without spending. Otherwise time is settled first so
        // regenerated points count, and a short balance returns false with nothing spent.
        if (isPermanentPhysical) return true;
        changeThePhysicalMessage();
        if(physicalPoint.Count >= value) {
            ItemManager.instance.UseItem(ItemID.Physical_Point, value);
            Save();
            return true;
            
        }
        else {
            return false;
        }
    }
    /// <summary>
    /// 返还体力值
    /// </summary>
    /// <param name="value"></param>
    public void returnPhysicalForFailed(int value) {
        if (!isPermanentPhysical) {
            addPhysicalNumber(value);
        }
    }
    /// <summary>
    /// 购买体力值
    /// </summary>
    /// <param name="value"></param>
    public bool buyPhysicalByPoint(int value) {
        // Purchase is refused in permanent mode.
        if (isPermanentPhysical) {
            return false;
        }
        else {
            addPhysicalNumber(value);
            return true;
        }
    }

    /// <summary>
    /// 返回当前体力值
    /// </summary>
    /// <returns></returns>
    public int getPhysicalPoint() {
        changeThePhysicalMessage();
        return physicalPoint.Count;
    }

    /// <summary>
    /// 获取当前体力恢复剩余时间
    /// </summary>
    /// <returns></returns>
    public int getPhysicalRecoverRemainTime() {
        changeThePhysicalMessage();
        return remainTime;
    }

    /// <summary>
    /// 返回体力最大阈值
    /// </summary>
    /// <returns></returns>
    public int getPhysicalLimit() {
        return Physical_Limit + getPhysicalLimitUpdate();
    }

    /// <summary>
    /// 返回是否为永久体力
    /// </summary>
    /// <returns></returns>
    public bool isPermanent() {
        return isPermanentPhysical;
    }

    /// <summary>
    /// 购买永久体力
    /// </summary>
    /// <returns></returns>
    public bool buyPermanent() {
        if (isPermanentPhysical) return false;
        isPermanentPhysical = true;
        physicalFull();
        Save();
        return true;
    }


    private void addPhysicalNumber(int value) {
        ItemManager.instance.AddItem(ItemID.Physical_Point, value);
        // Settling right after the add runs the limit check on the new count.
        changeThePhysicalMessage();
    }

    

    /// <summary>
    /// 改变体力情况
    /// </summary>
    private void changeThePhysicalMessage() {
        if (isPermanent()) {
            return;
        }
        DateTime now = ModelLevelUtil.GetNowTime();
        // Whole seconds since the last settlement; fractions are dropped.
        int elapsed = (int)(now - Last_Change_Time).TotalSeconds;
        // At or above the limit, this adds limit minus count, which is zero or negative here, and
        // restarts a full countdown.
        if(physicalPoint.Count >= getPhysicalLimit()) {
            ItemManager.instance.AddItem(ItemID.Physical_Point, getPhysicalLimit() - physicalPoint.Count);
            remainTime = Recover_Interval;
        }
        //防止对于服务器时间和本地时间差异最后导致意外情况
        if(elapsed < 0) {
           
        }
        //足够回复体力
        else if(elapsed >= remainTime) {
            // Example: remainTime 120 and elapsed 700. After the first point 580 s are left, so
            // 580 / 300 + 1 = 2 points are added and remainTime becomes 300 - 280 = 20.
            elapsed -=remainTime ;
            ItemManager.instance.AddItem(ItemID.Physical_Point,(elapsed / Recover_Interval) + 1);
            remainTime = Recover_Interval - (elapsed % Recover_Interval);
            if (physicalPoint.Count >= getPhysicalLimit()) {
                ItemManager.instance.AddItem(ItemID.Physical_Point, getPhysicalLimit() - physicalPoint.Count);
                remainTime = Recover_Interval;
            }
            // The credited points are saved at once, so the time they cover is saved with them.
            Last_Change_Time = now;
            Save();
        }
        //不足以回复体力
        else {
            // Partial progress only shortens the countdown; no point is added.
            remainTime -= elapsed;
        }
        // The settlement time moves to now on every path, including a negative elapsed. A backward
        // clock change therefore credits nothing and counts on from the new time.
        Last_Change_Time = now;

    }
    /// <summary>
    /// 体力补满
    /// </summary>
    private void physicalFull() {
        // Tops the count up to the limit and restarts a full countdown from now.
        ItemManager.instance.AddItem(ItemID.Physical_Point, (getPhysicalLimit() - physicalPoint.Count));
        remainTime = Recover_Interval;
        Last_Change_Time = ModelLevelUtil.GetNowTime();
    }

    public void Save() {
        PlayerUtils.Save(Save_Remain, remainTime);
        // The DateTime is stored as its Ticks string, which Read parses back with long.Parse.
        PlayerUtils.Save(Save_LastChange, Last_Change_Time.Ticks.ToString());
        PlayerUtils.Save(Permanent_Physical, isPermanentPhysical ? 1 : 0);
    }

    private void Read() {
        physicalPoint = ItemManager.instance.GetItem(ItemID.Physical_Point);
        
        if (PlayerUtils.HasKey(Permanent_Physical)) {
            int permanent = PlayerUtils.GetInt(Permanent_Physical,0);
            if (permanent == 1) {
                isPermanentPhysical = true;
                // Permanent players return before the time fields load; settlement skips those
                // fields while permanent.
                return;
            }else
                isPermanentPhysical = false;
        }
        else {
            isPermanentPhysical = false;
        }

        if (PlayerUtils.HasKey(Save_LastChange)) {
            remainTime = PlayerUtils.GetInt(Save_Remain, 0);
            string ticks = PlayerUtils.GetString(Save_LastChange, "");
            Last_Change_Time = new DateTime(long.Parse(ticks));
        }
        else {
            // Without a saved time, stamina is filled to the limit and the state saved at once.
            physicalFull();
            Save();
        }

        
        // Credits the time passed since the saved settlement time.
        changeThePhysicalMessage();
    }

    private int getPhysicalLimitUpdate() {
        // Adds nothing to the base limit of 100.
        return 0;
    }

}
