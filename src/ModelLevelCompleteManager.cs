/*
 * Tracks per-level progress (best score, star count and whether each level can be played) in a
 * singleton list indexed by level ID minus one, and stores it as one '#'-joined string under a
 * single player key. Init must run before anything else. Read builds the list from saved data or
 * from defaults, then the LEVEL_OPEN item count opens that many leading levels. A listener repeats
 * that opening whenever that item's count changes. UpdateMessage and UpdateMessageStar record
 * results for the current level and save straight away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ModelLevelCompleteManager
{
	const string COMPLETE_MESSAGE = "complete_message";
	/// <summary>
	/// Created only by Read, so every other member needs Init to have run; entry i describes level
	/// i + 1.
	/// </summary>
	List<ModelLevelCompleteMessage> completeMessages;
	private static ModelLevelCompleteManager _instance;
	/// <summary>
	/// 更新通关信息
	/// </summary>
	public void UpdateMessage(int score, int starNum, bool isTimeLimit,bool isOpenNext)
	{
		// CurLevelID starts at 1, so level 3 reads entry 2.
		ModelLevelCompleteMessage completeMessage = completeMessages[ModelLevelManager.instance.CurLevelID - 1];
		// Stars only ever go up; a replay with fewer stars keeps the old count.
		if (completeMessage.StarNum < starNum) {
			completeMessage.StarNum = starNum;
		}
		// With a time limit a lower score is better and a BestScore of 0 means none is stored yet:
		// from 0, a score of 45 is kept, then 50 is ignored and 40 replaces it. Without a time
		// limit only a higher score replaces the stored one.
		if (isTimeLimit && (score < completeMessage.BestScore || completeMessage.BestScore == 0) || 
		    !isTimeLimit && score > completeMessage.BestScore) {
			completeMessage.BestScore = score;
		}
		
		// Indexing by CurLevelID reaches the next stage. The last stage has none to open.
		if (isOpenNext && ModelLevelManager.instance.CurLevelID < completeMessages.Count && !completeMessages[ModelLevelManager.instance.CurLevelID].CanChallenge) {
			// Granting the item and setting the flag together keeps the count of open levels in
			// step with the LEVEL_OPEN count that openLevel reads.
			ItemManager.instance.AddItem(ItemID.LEVEL_OPEN, 1);
			completeMessages[ModelLevelManager.instance.CurLevelID].CanChallenge = true;
		}
		Save();
	}
	
	/// <summary>
	/// 更新通关信息
	/// </summary>
	public void UpdateMessageStar(int starNum)
	{
		ModelLevelCompleteMessage completeMessage = completeMessages[ModelLevelManager.instance.CurLevelID - 1];
		if (completeMessage.StarNum < starNum)
		{
			completeMessage.StarNum = starNum;
		}
		Save();
	}
	
	
	public int GetStarNum(int level)
	{
		return completeMessages[level - 1].StarNum;
	}
	
	public int NextChallengeLevel()
	{
		// Returns the zero-based index of the first locked entry: with levels 1 to 3 open this is
		// 3, and it is Count when no level is locked.
		for (int i = 0; i < completeMessages.Count; i++) {
			if (!completeMessages[i].CanChallenge)
				return i;
		}
		return completeMessages.Count;
	}
	
	/// <summary>
	/// 获得星星总数
	/// </summary>
	public int GetAllStarNumber()
	{
		int result = 0;
		for (int i = 0; i < completeMessages.Count; i++)
		{
			result += this.completeMessages[i].StarNum;
		}
		return result;
	}
	
	
	
	public void Init()
	{
		Read();
		GameEventDispatcher.addListener("ItemCountChangeEvent", OnItemCountChangeEvent);
		openLevel();
	}
	
	public void  OnItemCountChangeEvent(object sender, GameEvent evt)
	{
		ItemCountChangeEvent itemEvt = (ItemCountChangeEvent) evt;
		if (itemEvt.itemId == ItemID.LEVEL_OPEN)
			openLevel();
	}
	
	
	
	private void openLevel()
	{
		Item item = ItemManager.instance.GetItem (ItemID.LEVEL_OPEN);
		// Opens the first item.Count levels in order, never past the list end; a count of 3 opens
		// levels 1 to 3. It only sets flags and never locks a level.
		for (int i = 0; i < completeMessages.Count && i < item.Count; i++) {
			completeMessages[i].CanChallenge=true;
		}
	}
	
	void Read()
	{
		completeMessages = new List<ModelLevelCompleteMessage>();
		if (PlayerUtils.HasKey(COMPLETE_MESSAGE)){
			
			///避免关卡修数量导致老用户出现bug
			string content = PlayerUtils.GetString(COMPLETE_MESSAGE, "");
			string[] entries = content.Split('#');
			foreach (string entry in entries) {
				completeMessages.Add(new ModelLevelCompleteMessage(entry));
			}
			// Pads saved data with locked entries up to the current level total, so data saved
			// with fewer levels still covers every level.
			for(int i=completeMessages.Count;i< ModelLevelManager.instance.getLevelNumber();i++){
				completeMessages.Add(new ModelLevelCompleteMessage(i + 1, false));
			}
		} else {
			// With no saved data only level 1 starts open.
			for (int i = 1; i <= ModelLevelManager.instance.getLevelNumber(); i++) {
				ModelLevelCompleteMessage message;
				if (i == 1)
					message = new ModelLevelCompleteMessage(i, true);
				else
					message = new ModelLevelCompleteMessage(i, false);
				completeMessages.Add(message);
			}
		}
		// Sorts with the entries' own comparison, because GetStarNum and UpdateMessage index by
		// level ID minus one.
		completeMessages.Sort();
	}
	
	
	//序列化部分
	void Save()
	{
		string str = string.Empty;
		for (int i = 0; i < completeMessages.Count; i++)
		{
			str += completeMessages[i].ToString() + "#";
		}
		// Drops the trailing '#' so the string splits back into exactly one piece per entry in
		// Read.
		str = str.Substring(0, str.Length - 1);
		PlayerUtils.Save(COMPLETE_MESSAGE, str);
	}
	
	private ModelLevelCompleteManager()
	{
		
	}
	
	public static ModelLevelCompleteManager instance
	{
		get
		{
			// Created lazily on first access; the private constructor leaves the list unset until
			// Init.
			if(_instance==null)
			{
				_instance=new ModelLevelCompleteManager();
			}
			return _instance;
		}
	}
}
