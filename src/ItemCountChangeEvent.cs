/*
 * Event carrying an item id, a count and a consume flag, built under its own constant tag string
 * passed to the base constructor.
 */
using UnityEngine;

public class ItemCountChangeEvent:GameEvent {
    /// <summary>
    /// Defaults to true; the constructor leaves it unchanged.
    /// </summary>
    public bool needSendLog = true;
    public const string ITEM_COUNT_CHAGE_EVENT_TAG="ItemCountChangeEvent";
	public ItemID itemId;
    public bool isConsume = false;
    public int nums = 0;
	public ItemCountChangeEvent (ItemID itemId, int nums, bool isConsume):base(ITEM_COUNT_CHAGE_EVENT_TAG) {
		this.itemId = itemId;
        this.nums = nums;
        this.isConsume = isConsume;
	}

}
