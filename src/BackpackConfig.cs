/*
 * Describes one backpack row: it links a backpack index to an item and supplies pay config IDs for
 * unlocking, upgrading by level and quick upgrading. dealSuccess applies a completed deal to the
 * item through ItemManager, and several interface members return fixed values.
 */
using System;

[System.Serializable]
public class BackpackConfig : IItemData, IPayData, IPropertyData
{
    public const string c_tag = "backpack";

    /// <summary>
    /// Key of the row in BackpackManager's table.
    /// </summary>
    public int index;//背包的index，和道具的itemID没有关系
    public int itemID;
    public int unlockPayConfigID;
    /// <summary>
    /// Comma-separated pay config IDs, one per upgrade level.
    /// </summary>
    public string upgradePayConfigID;
    public bool off;
    public string propertyInfo;     //加成信息
    public int quickUpgradePayConfigId; //一键升级消耗配置ID
    public string gradeSprite;  //背包等级颜色Sprite

    public int minLevel = 1;
    public int maxLevel = 5;

    private Item _item;

    /// <summary>
    /// Level counts from 1, and levels past the list use its last entry. Example: with "11,12,13",
    /// level 2 reads index 1 and returns 12, while level 7 clamps to index 2 and returns 13. The
    /// method returns -1 when the string is empty or the chosen entry is not an integer.
    /// </summary>
    public int getUpgradePayConfigIDByLevel(int level)
    {
        level--;
        if (!string.IsNullOrEmpty(upgradePayConfigID))
        {
            string[] IDs = upgradePayConfigID.Split(',');
            int payID;
            if (int.TryParse(IDs[UnityEngine.Mathf.Min(level, IDs.Length - 1)], out payID))
            {
                return payID;
            }
        }
        return -1;
    }

    public void init()
    {

    }

    /// <summary>
    /// Looked up from ItemManager on first use and cached; a null result is looked up again on the
    /// next read.
    /// </summary>
    public Item Iitem
    {
        get
        {
            if (_item == null)
            {
                _item = ItemManager.instance.GetItem(itemID);
            }
            return _item;
        }
    }

    public void dealSuccess(DealReason reason, int toLevel)
    {
        switch (reason)
        {
            case DealReason.Unlock:
                UIManager.instance.showAlertTip("恭喜您解锁 " + Iitem.name);
                // Adds the difference between 1 and the current count, so the item count ends at
                // one: a count of 0 adds 1, and a count of 1 adds 0.
                ItemManager.instance.AddItem(itemID, 1 - Iitem.Count);
                ItemManager.instance.UpgradeItemTo(itemID, toLevel);                
                break;
            case DealReason.Upgrade:
                ItemManager.instance.UpgradeItemTo(itemID, toLevel);
                break;
            case DealReason.QuickUpgrade:
                ItemManager.instance.UpgradeItemTo(itemID, toLevel);
                break;
        }
    }

    public int getPayConfigIDUnlock()
    {
        return unlockPayConfigID;
    }

    public int getPayConfigIDUpgradeByLevel(int level)
    {
        return getUpgradePayConfigIDByLevel(level);
    }

    public int getPayConfigIDQuickUpgrade()
    {
        return quickUpgradePayConfigId;
    }

    public int getMaxLevel()
    {
        return maxLevel;
    }

    public int getMinLevel()
    {
        return minLevel;
    }

    /// <summary>
    /// The backpack counts as owned when its item count is positive.
    /// </summary>
    public bool isGet()
    {
        return this.Iitem.Count > 0;
    }

    public int getRebornMaxCount()
    {
        return 0;
    }

    public int getPayConfigIDQuickReborn()
    {
        throw new NotImplementedException();
    }

    public int getPropertyDataByLevel(int level)
    {
        return -1;
    }

    public int getMaxLevelOffset()
    {
        return 0;
    }

    public bool isQuickUpgradeAndQuickReborn()
    {
        return false;
    }
}
