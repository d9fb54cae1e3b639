/*
 * Event holding one item id, built under its own constant tag.
 */
using UnityEngine;

public class ItemUpgradeEvent :GameEvent{
	public const string ITEM_UPGRADE_EVENT_TAG="ItemUpgradeEvent";
	public ItemID itemId;
	
	public ItemUpgradeEvent (ItemID itemId):base(ITEM_UPGRADE_EVENT_TAG) {
		this.itemId = itemId;
	}
}
