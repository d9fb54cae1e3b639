/*
 * Turns level records into the data a level screen shows, and parses config strings into item
 * lists and number lists. Each view class copies fields from a ModelLevelMessage once, in its
 * constructor, and keeps the full record beside them. The util class adds a percent roll, a clock
 * read trimmed to whole seconds and a rough text-width estimate.
 */
using System;
using System.Collections.Generic;

public class ModelLevelShowMessage//city界面显示的数据结构，typeId 1 就是模式  2 就是难度等级 番外篇
{
    public Int32 id;
    public String[] starTargets;
    public Int32 starNumber;
    public String target;
    public String levelName;
    public List<String> probablyRewardSpriteName;
    public List<Item>[] Star_Reward;
    public Int32[] levelTargetId;
    public List<Item> vipReward;
    public String showVIPLevel;
    public Int32 physicalPoint;
    public LevelType levelType;
    public String iconSprite;
    //full 
    public ModelLevelMessage Full_Message;

    public ModelLevelShowMessage(ModelLevelMessage message,Int32 starNum,Int32 vipLevel)
    {
        id = message.levelID;
        starTargets = message.getTargetsDescription();
        starNumber = starNum;
        target = message.getTargetDescription(0);
        levelName = message.description;
        levelType = (LevelType)message.levelType;
        probablyRewardSpriteName = message.getLevelRewardSpriteNames();
        Star_Reward = message.getStarReward();
        iconSprite = message.iconSpriteName;
        levelTargetId = message.GetTargetIdArry();
        // The reward is looked up for the VIP level above the player's, whether or not that level
        // exists.
        vipReward = message.getVIPRewardByVIPLevel(vipLevel + 1);
       
        // The label names the next VIP level when there is one; at the top level it shows the
        // current level's name instead.
        if(VipManager.instance.hasNextLevel())
            showVIPLevel = VipManager.instance.getVIPNameByLevel(vipLevel + 1);
        else
            showVIPLevel = VipManager.instance.getVIPNameByLevel(vipLevel);
        physicalPoint = message.physicalConsumption;
        Full_Message = message;
    }
}

public class ModelLevelSimpleMessage
{
    public Int32 id;
    public String iconSpriteName;
    public Int32 starNumber;
    public String target;
    public Int32 physicalConsumption;
    public List<Item> Gift_Package_Reward;

    public Boolean isOpen;

    public ModelLevelMessage Full_Message;

    public ModelLevelSimpleMessage(ModelLevelMessage message,Int32 starNum)
    {
        id = message.levelID;
        iconSpriteName = message.iconSpriteName;
        starNumber = starNum;
        // Unlike the full view, which always asks for entry 0, this view passes the star count
        // already earned, so a level with 2 stars asks for entry 2.
        target = message.getTargetDescription(starNum);
        physicalConsumption = message.physicalConsumption;
        this.Gift_Package_Reward = message.getGiftPackageReward();
        Full_Message = message;
        // A level counts as open when its id is at or below the next challenge level; with next
        // challenge 5, ids 1 to 5 are open.
        isOpen = (ModelLevelCompleteManager.instance.NextChallengeLevel() >= id) ? true : false;
    }
}
public class ModelLevelUtil
{
    /// <summary>
    /// 转换为item示例
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static List<Item> ChangeStringToItems(String str)
    {
        List<Item> itemList = new List<Item>();
        // Each comma-separated entry is split on '_', and its first two numbers go to CloneItem,
        // so "3_10,7_1" yields two items. An empty string, or an entry without '_' or with a
        // non-number, throws.
        String[] entries = str.Split(',');
        foreach (String entry in entries)
        {
            String[] parts = entry.Split('_');
            Item item = ItemManager.instance.CloneItem(int.Parse(parts[0]), int.Parse(parts[1]));
            itemList.Add(item);
        }

        return itemList;

    }
    /// <summary>
    /// 转换字符串转换为多个item列表
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static List<Item>[] ChangeStringToItemListArray(String str)
    {
        // Groups are split on '#', one list per group, so "1_2#3_4,5_6" gives an array of two
        // lists holding 1 and 2 items.
        String[] groups = str.Split('#');

        List<Item>[] itemList = new List<Item>[groups.Length];

        for (int i = 0; i < groups.Length; i++)
        {
            itemList[i] = ChangeStringToItems(groups[i]);
        }
        return itemList;
    }

    
    /// <summary>
    /// //转换字符
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static List<int> ChangeStringToIntList(String str)
    {
        // "1,2,3" gives [1,2,3]; an empty entry, as in "1,,2", makes Int32.Parse throw.
        var parts = str.Split(',');
        var values = new List<int>();

        foreach (var element in parts)
        {
            values.Add(Int32.Parse(element));
        }
        return values;
    }

    /// <summary>
    /// 静态类方法，用来处理随机概率触发
    /// </summary>
    /// <param name="percent"></param>
    /// <returns></returns>
    public static Boolean Probability(Int32 percent)
    {
        // Next(0,100) yields 0..99, so a percent succeeds that many times in 100: 0 or less never does,
        // 100 or more always does. One generator serves every call.
        return (percent > random.Next(0,100)?true:false);
    }

    static Random random = new Random();

    #region TimeZone
    /// <summary>
    /// 得到的确切的时间
    /// </summary>
    /// <returns></returns>
    public static DateTime GetNowTime()
    {
        DateTime now = DateTime.Now; 
        // Rebuilding from parts drops the sub-second ticks, so the local time compares at
        // whole-second precision.
        return new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second);
    }

    /// <summary>
    /// ASCII letters count 0.7, digits 0.5 and any other character 1, and the sum times size is
    /// truncated; "Ab1" at size 20 gives (0.7+0.7+0.5)×20 = 38.
    /// </summary>
    public static Int32 countStringLength(String s, Int32 size)   
    {   
 		float length=0;
		char c;
		for(int i = 0 ; i < s.Length ; ++i ){	
			c = s[i];
			if(isLetter(c))
				length += 0.7f;
			else if(Char.IsDigit(c)){
				length += 0.5f;
			}else
				length ++;
		}
		return (int)(length*size);
    } 

	static private Boolean isLetter(char c) 
	{ 
		// Only ASCII letters match, so accented or other non-Latin letters take the full width of
		// 1.
		if((c>='A'&&c<='Z')||(c>='a'&&c<='z'))return true; 
		else return false; 
	} 
	#endregion
}
