using System.Collections.Generic;

/// <summary>
/// The inventory. Items are those of Resources/Config/ItemConfig.xml; each item's Count and Level
/// are kept in PlayerPrefs through PlayerUtils, and every change is announced through
/// GameEventDispatcher (ItemCountChangeEvent, ItemUpgradeEvent). An id not in the config throws.
/// </summary>
public class ItemManager
{
	const string CONFIG_NAME = "ItemConfig";
	const string COUNT_KEY = "item_count_";
	const string LEVEL_KEY = "item_level_";

	private static ItemManager _instance;

	public static ItemManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ItemManager();
			}
			return _instance;
		}
	}

	private Dictionary<int, Item> items = new Dictionary<int, Item>();

	/// <summary>
	/// Reads the config, then the saved count and level of every item (the config's values for
	/// an item never saved).
	/// </summary>
	public ItemManager()
	{
		List<Item> configs = new List<Item>();
		FileUtil.loadConfig<List<Item>>(CONFIG_NAME, ref configs, null, false);
		foreach (Item item in configs)
		{
			item.Count = PlayerUtils.GetInt(COUNT_KEY + item.itemId, item.Count);
			item.Level = PlayerUtils.GetInt(LEVEL_KEY + item.itemId, item.Level);
			items.Add(item.itemId, item);
		}
	}

	/// <summary>
	/// The live item, or null for an id not in the config.
	/// </summary>
	public Item GetItem(int id)
	{
		Item item;
		items.TryGetValue(id, out item);
		return item;
	}

	public Item GetItem(ItemID id)
	{
		return GetItem((int)id);
	}

	/// <summary>
	/// A detached copy with the given count; changing it changes nothing else.
	/// </summary>
	public Item CloneItem(int id, int count)
	{
		Item item = items[id];
		Item clone = new Item();
		clone.itemId = item.itemId;
		clone.name = item.name;
		clone.spriteName = item.spriteName;
		clone.tag = item.tag;
		clone.Level = item.Level;
		clone.Count = count;
		return clone;
	}

	/// <summary>
	/// nums may be negative (PhysicalSystem takes stamina back to its limit that way).
	/// </summary>
	public void AddItem(int id, int nums)
	{
		Item item = items[id];
		item.Count += nums;
		PlayerUtils.Save(COUNT_KEY + id, item.Count);
		GameEventDispatcher.dispatcherEvent(this, new ItemCountChangeEvent((ItemID)id, nums, false));
	}

	public void AddItem(ItemID id, int nums)
	{
		AddItem((int)id, nums);
	}

	/// <summary>
	/// Spends nums of the item: false, changing nothing, when there are fewer.
	/// </summary>
	public bool UseItem(int id, int nums)
	{
		Item item = items[id];
		if (item.Count < nums)
		{
			return false;
		}
		item.Count -= nums;
		PlayerUtils.Save(COUNT_KEY + id, item.Count);
		GameEventDispatcher.dispatcherEvent(this, new ItemCountChangeEvent((ItemID)id, nums, true));
		return true;
	}

	public bool UseItem(ItemID id, int nums)
	{
		return UseItem((int)id, nums);
	}

	public void UpgradeItemTo(int id, int level)
	{
		Item item = items[id];
		item.Level = level;
		PlayerUtils.Save(LEVEL_KEY + id, level);
		GameEventDispatcher.dispatcherEvent(this, new ItemUpgradeEvent((ItemID)id));
	}
}
