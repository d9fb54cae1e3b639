/*
 * Keeps the game's global values in a fixed array of G_Data slots indexed by G_DataType, and
 * raises change events for a few of them. Initialize must run first: it registers the event table,
 * builds the slots and seeds defaults, and the value accessors then index mData directly. setVal
 * and addVal store a value, dispatch any event registered for that type through
 * GameEventDispatcher, and then apply follow-up rules such as raising Score_Highest. ResetInGame
 * clears the per-round range, empties the cost-item tally and announces the round start with the
 * last chosen level.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

#region GameDataManager 数据管理

public class GameDataManager
{
	/// <summary>
	/// Null until Initialize runs; once set, it stops Initialize from running again.
	/// </summary>
	static G_DataInfo mData;

	// event
	static Dictionary<G_DataType, GameEvent> events = new Dictionary<G_DataType, GameEvent>();

	/// <summary>
	/// Running totals of items used in the current round, keyed by item id; addCostItem fills it
	/// and ResetInGame empties it.
	/// </summary>
	static Dictionary<int, Item> costItems = new Dictionary<int, Item>();

	// 消息标识，每一位代表一个消息
	static long eventFlags = 0;

	/// <summary>
	/// Each event object is created once, and the same instance is dispatched on every change;
	/// setVal writes the new item id into this one before dispatching it.
	/// </summary>
	static G_ConsumeEvent mConsumeEVT = new G_ConsumeEvent(0);

	static G_GameStatusEvent mGameStatusEvt = new G_GameStatusEvent();

	static G_HealthEvent mHealthEvt =new G_HealthEvent();

	static G_CollectionCoinEvent mCollectionCoinEvt = new G_CollectionCoinEvent();

	static G_KillNpcEvent mKillNpcEvent = new G_KillNpcEvent();

	static G_TaskProgressChangeEvent mTaskProgressEvent = new G_TaskProgressChangeEvent();

    static G_TimeRemainChangeEvent mTimeRemainChangeEvent = new G_TimeRemainChangeEvent();

	/// <summary>
	/// -999 is only the starting value, because ResetInGame overwrites curLevelId before each
	/// dispatch.
	/// </summary>
	static G_StartGameEvent mStartGameEvent = new G_StartGameEvent(-999);

    public static void Initialize()
    {
        if (mData == null)
        {
            // registerEvt and loadConfig must both run before the setVal calls below, since setVal
            // reads the event table and indexes mData; the null check also keeps events.Add from
            // meeting duplicate keys.
            registerEvt();
            loadConfig();
            int activityId = getActivityId();
            setVal(G_DataType.Activity_ID, activityId);
            // -1 means none here: getCurrentRiderId, getCurrentSnowboardId and getCurrentPetId
            // return -1 for negative values.
            List<G_DataType> resetTypes = new List<G_DataType>();
            resetTypes.Add(G_DataType.Weapon_Id);
            resetTypes.Add(G_DataType.Pet_ID);
            resetTypes.Add(G_DataType.Rider_ID);
            resetTypes.Add(G_DataType.Snow_Board_Index);

            int count = resetTypes.Count;
            for (int i = 0; i < count; ++i)
            {
                setVal(resetTypes[i], -1);
            }

            // -9999 keeps ResetInGame from marking level mode until a real level id is set; setVal
            // also saves this value under the last-level key.
            setVal(G_DataType.Game_Level, -9999);

            CurrentGaming = false;
        }
    }

    /// <summary>
    /// Picks an activity id from the local clock: 1 or 2 inside two calendar windows matched by
    /// month and day, and 0 otherwise. The first window spans the end of one month and the start of
    /// the next, so two cases map to 1.
    /// </summary>
    public static int getActivityId()
    {
        int activityId = 0;
        DateTime now = DateTime.Now;
        int month = now.Month;
        int day =now.Day;

        switch(month)
        {
        case 10:
            if (day >= 31)
                activityId = 1;
            break;
        case 11:
            if(day <= 6)
                activityId = 1;
            break;
        case 12:
            if (day >= 19 && day <= 31)
                activityId = 2;
            break;
        default:
            break;
        }
        return activityId;
    }

	static bool hasEvent(G_DataType type)
	{
		return events.ContainsKey(type);
	}

    private static void loadConfig()
    {
        // Slots run from 0 to Shop_Remain_Cycle (150), 151 in all, so only G_DataType values in
        // that range can be read or written; a larger value indexes past the array.
        int slotCount = (int)G_DataType.Shop_Remain_Cycle + 1;

        mData = new G_DataInfo();
        mData.data = new G_Data[slotCount];

        for (int i = 0; i < slotCount; ++i)
        {
            // Each slot gets its own G_Data and therefore its own random offset.
            mData.data[i] = new G_Data();
        }
    }

	public static void setVal(G_DataType type, int val)
	{
		mData.data[(int)type].setVal(val);

		// Updating the item id before the dispatch below means that listeners of the consume event
		// read the new id.
		if (type == G_DataType.Last_Consume_Prop)
		{
			mConsumeEVT.itemId = val;
		}

        if (hasEvent(type))
        {
            GameEventDispatcher.dispatcherEvent(null, events[type]);
        }

		// The value is saved on every write, including the -9999 seed from Initialize.
		if (type == G_DataType.Game_Level)
		{
			PlayerUtils.Save("last_game_level__", val);
		}

		switch (type)
		{
			// Example: Score_Highest is 120 and Score_Game is set to 150, so Score_Highest becomes
			// 150. Score_Highest has no event and no rule, so the recursion stops there.
			case G_DataType.Score_Game:
				{
					int hVal = getVali(G_DataType.Score_Highest);
					int cVal = getVali(G_DataType.Score_Game);

					if (hVal < cVal)
					{
						setVal(G_DataType.Score_Highest, cVal);
					}
				}
				break;

			// Start keeps the largest value Var_Start has held since the last reset: with Start at
			// 3, setting Var_Start to 5 raises Start to 5, while setting it to 2 leaves Start
			// unchanged.
			case G_DataType.Var_Start:
				{
					int curStart = getVali(G_DataType.Start);
					int newStart = getVali(G_DataType.Var_Start);

					if (curStart < newStart)
					{
						setVal(G_DataType.Start, newStart);
					}
				}
				break;
		}
	}

	/// <summary>
	/// Adds to the slot's int value and runs the same event and follow-up rules as the int setVal,
	/// but does not update the consume event's item id or save Game_Level.
	/// </summary>
	public static void addVal(G_DataType type, int val)
	{
		mData.data[(int)type].addVal(val);

        if (hasEvent(type))
        {
            GameEventDispatcher.dispatcherEvent(null, events[type]);
        }

		switch (type)
		{
			case G_DataType.Score_Game:
				{
					int hVal = getVali(G_DataType.Score_Highest);
					int cVal = getVali(G_DataType.Score_Game);

					if (hVal < cVal)
					{
						setVal(G_DataType.Score_Highest, cVal);
					}
				}
				break;

			case G_DataType.Var_Start:
				{
					int curStart = getVali(G_DataType.Start);
					int newStart = getVali(G_DataType.Var_Start);

					if (curStart < newStart)
					{
						setVal(G_DataType.Start, newStart);
					}
				}
				break;
		}
	}

	/// <summary>
	/// String writes only store and dispatch, so the score rules do not run; mType becomes String,
	/// so int reads need tryParse to see the text.
	/// </summary>
	public static void setVal(G_DataType type, string val)
	{
		mData.data[(int)type].setVal(val);
		if (hasEvent(type))
		{
			GameEventDispatcher.dispatcherEvent(null, events[type]);
		}
	}

	/// <summary>
	/// Writes the element at index in the slot's list, growing the list with new G_Data entries as
	/// needed, then also writes num to the slot itself so its event and rules fire. Example: with a
	/// list of 2 and index 4, entries 2, 3 and 4 are added. A negative index skips the list.
	/// </summary>
	public static void setVal( G_DataType type, int index, int num )
	{
		G_Data vo = mData.data[(int)type];
		if (index >= 0)
		{
			if (index >= vo.list.Count)
			{
				int count = vo.list.Count;
				for (; count <= index; ++count)
				{
					vo.list.Add(new G_Data());
				}
			}
			vo.list[index].setVal(num);
		}
		setVal(type, num);
	}

	/// <summary>
	/// Grows the list the same way as the indexed setVal; num is added both to the element and to
	/// the slot's own value.
	/// </summary>
	public static void addVal( G_DataType type, int index, int num )
	{
		G_Data vo = mData.data[(int)type];
		if (index >= 0)
		{
			if (index >= vo.list.Count)
			{
				int count = vo.list.Count;
				for (; count <= index; ++count)
				{
					vo.list.Add(new G_Data());
				}
			}
			vo.list[index].addVal(num);
		}
		addVal( type, num );
	}

	/// <summary>
	/// A negative index reads the slot itself; an index past the end of the list reads as 0 and
	/// does not grow the list.
	/// </summary>
	public static int getVali( G_DataType type, int index )
	{
		G_Data vo = mData.data[(int)type];
		if (index >= 0)
		{
			if (index >= vo.list.Count)
			{
				return 0;
			}

			return vo.list[index].getVali();
		}

		return vo.getVali();
	}

	/// <summary>
	/// The cast goes by number, so a PickUpType reads the G_DataType slot with the same numeric
	/// value.
	/// </summary>
	public static int getVali(PickUpType type)
	{
		return getVali((G_DataType)type);
	}

	public static void ResetInGame()
	{
        Log.d("ResetInGame");

		// Read before the clear, so listeners get the level that was chosen.
		mStartGameEvent.curLevelId = getVali(G_DataType.Game_Level);

		// Clears slots 30 to 99, the per-round range, which includes Game_Level and the Count slot
		// behind CurrentGaming.
		for (G_DataType i = G_DataType.Var_Start; i < G_DataType.Var_End; ++i)
		{
			mData.data[(int)i].Reset();
		}

		costItems.Clear();

		DynamicData.Clear();

		// Dispatched after the clear, so handlers see reset values along with the saved level id.
		GameEventDispatcher.dispatcherEvent(G_StartGameEvent.EVT_TAG, mStartGameEvent);

		// Only a non-negative level marks that level mode was entered; the -9999 seed does not.
		if (mStartGameEvent.curLevelId >= 0)
		{
			HasEnterLevelMode = true;
		}


		// This must come last, because the loop above set the Count slot to 0.
		CurrentGaming = true;
	}

    /// <summary>
    /// Kept as an int through PlayerUtils; any assignment saves 1, so once set it reads true.
    /// </summary>
    public static bool HasEnterLevelMode
    {
        get { return PlayerUtils.GetInt("is_user_has_enter_level_mode", 0) == 1; }
        set { PlayerUtils.Save("is_user_has_enter_level_mode", 1); }
    }

    /// <summary>
    /// Stored as 1 or 0 in the Count slot, which both Initialize and ResetInGame write.
    /// </summary>
    public static bool CurrentGaming
    {
        get { return 1 == getVali(G_DataType.Count); }
        set { Log.d("CurrentGaming : " + value); setVal(G_DataType.Count, value ? 1 : 0); }
    }

	/// <summary>
	/// The first use of an id clones an item with count 0; each call then adds nums to that item's
	/// Count.
	/// </summary>
	public static void addCostItem(ItemID id, int nums)
	{
		if (!costItems.ContainsKey((int)id))
		{
			Item item = ItemManager.instance.CloneItem((int)id, 0);
			costItems.Add((int)id, item);
		}
        costItems[(int)id].Count += nums;
	}

    /// <summary>
    /// Returns the live dictionary, so callers see later additions and the clear done by
    /// ResetInGame.
    /// </summary>
    public static Dictionary<int, Item> getCostItems()
	{
		return costItems;
	}

	public static float getValf(G_DataType type, bool tryParse = false)
	{
		return mData.data[(int)type].getValf(tryParse);
	}

	public static int getVali(G_DataType type, bool tryParse = false)
	{
		return mData.data[(int)type].getVali(tryParse);
	}

	public static string getValstr(G_DataType type, bool tryParse = false)
	{
		return mData.data[(int)type].getValstr(tryParse);
	}

	// 当前的小人Index
	public static int getCurrentRoleIndex()
	{
		// Values under 100 are read as indices and values of 100 or more as ids: 3 gives index 3,
		// and 105 gives index 5.
		int roleId = getVali(G_DataType.Role_Id);
		return roleId < 100 ? roleId : roleId - 100;
	}

	// 当前的小人Id
	public static int getCurrentRoleId()
	{
		// The reverse mapping: index 3 gives id 103, and id 105 stays 105.
		int roleId = getVali(G_DataType.Role_Id);
		return roleId < 100 ? roleId + 100 : roleId;
	}

	// 小人当前坐骑Id
	public static int getCurrentRiderId()
	{
		int index = getVali(G_DataType.Rider_ID);
		if (index < 0)
			return -1;
		// Index 2 becomes id 932; a value of 930 or more is already an id and passes through.
		return index < 930 ? index + 930 : index;
	}

	//当前小人雪撬ID
	public static int getCurrentSnowboardId()
	{
		int index = getVali(G_DataType.Snow_Board_Index);

		if (index < 0)
			return -1;

		// Index 1 becomes id 961; a value of 960 or more passes through unchanged.
		return index < 960 ? index + 960 : index;
	}

	public static GameChannel getCurrentChannel()
	{
		return (GameChannel)getVali(G_DataType.GAME_CHANNEL);
	}		

	public static void setCurrentChannel(GameChannel channel)
	{
		setVal(G_DataType.GAME_CHANNEL, (int)channel);
	}

	// 当前宠物的索引
	public static int getCurrentPetIndex()
	{
		int petId = getVali(G_DataType.Pet_ID);
		// There is no negative check here, so -1 stays -1 because it is under 31.
		return petId < 31 ? petId : petId - 31;
	}
	// 当前宠物的Id
	public static int getCurrentPetId()
	{
		int petId = getVali(G_DataType.Pet_ID);

		if (petId < 0)
			return -1;

		// Index 4 gives id 35; ids from 31 up pass through unchanged.
		return petId < 31 ? petId + 31 : petId;
	}

	/// <summary>
	/// Only these seven types dispatch events from setVal and addVal, because hasEvent looks them
	/// up in this table.
	/// </summary>
	private static void registerEvt()
	{
		events.Add(G_DataType.Game_Status, mGameStatusEvt);
		// The first shift is done on an int; the others cast to long first, because an int shift
		// by 32 or more uses only the low five bits of the count.
		eventFlags |= 1 << 2;

		events.Add(G_DataType.Last_Consume_Prop, mConsumeEVT);
		eventFlags |= (long)1 << 50;

		events.Add( G_DataType.Health, mHealthEvt);
		eventFlags |= (long)1 << 40;

		events.Add(G_DataType.Coin_Collection, mCollectionCoinEvt);
		eventFlags |= (long)1 << 39;

		events.Add(G_DataType.Kill_NPC, mKillNpcEvent);
		eventFlags |= (long)1 << 42;

		events.Add(G_DataType.Task_Progress, mTaskProgressEvent);
		eventFlags |= (long)1 << 51;

        events.Add(G_DataType.Game_Time_Remain, mTimeRemainChangeEvent);
        eventFlags |= (long)1 << 48;
	}
}

#endregion
