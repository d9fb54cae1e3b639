using System;

/// <summary>
/// One item: its id, name, sprite and tag come from Resources/Config/ItemConfig.xml; Count and
/// Level there are a new player's starting values. The items ItemManager hands out are live: their
/// Count and Level change with AddItem, UseItem and UpgradeItemTo.
/// </summary>
[Serializable]
public class Item
{
	public int itemId;
	public string name;
	public string spriteName;
	public string tag;
	public int Count;
	public int Level;
}
