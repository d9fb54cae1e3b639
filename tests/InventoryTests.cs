/*
 * Checks the item store behind ItemManager: counts added and used on the live item, config names
 * and sprites, detached clones, level upgrades, reloading from the saved prefs file, and unknown
 * ids. Each test resets the frame driver, initializes game data with role id 0, and only then
 * subscribes to the count-change and upgrade events. Because of that order, events fired during
 * setup never reach the two lists. Dispose unsubscribes, so each test's lists hold only the events
 * its own calls fired.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Inventory (job 6): ItemManager / Item / ItemID over PlayerPrefs and the item config.
public class InventoryTests : IDisposable
{
    /// <summary>
    /// OnCount casts every event under the count-change tag to ItemCountChangeEvent, so this list
    /// only works while that tag carries that type alone.
    /// </summary>
    readonly List<ItemCountChangeEvent> countEvents = new List<ItemCountChangeEvent>();
    readonly List<ItemUpgradeEvent> upgradeEvents = new List<ItemUpgradeEvent>();

    public InventoryTests()
    {
        FrameDriver.Reset();
        GameDataManager.Initialize();
        GameDataManager.setVal(G_DataType.Role_Id, 0);
        GameEventDispatcher.addListener(ItemCountChangeEvent.ITEM_COUNT_CHAGE_EVENT_TAG, OnCount);
        GameEventDispatcher.addListener(ItemUpgradeEvent.ITEM_UPGRADE_EVENT_TAG, OnUpgrade);
    }

    public void Dispose()
    {
        // Without this removal a later test's dispatch would still call into this finished
        // instance and grow its lists.
        GameEventDispatcher.removeListener(ItemCountChangeEvent.ITEM_COUNT_CHAGE_EVENT_TAG, OnCount);
        GameEventDispatcher.removeListener(ItemUpgradeEvent.ITEM_UPGRADE_EVENT_TAG, OnUpgrade);
    }

    void OnCount(object sender, GameEvent evt) { countEvents.Add((ItemCountChangeEvent)evt); }
    void OnUpgrade(object sender, GameEvent evt) { upgradeEvents.Add((ItemUpgradeEvent)evt); }

    [Fact]
    public void AddAndUse_ChangeTheLiveItemAndFireTheEvent()
    {
        // The same reference is read again after AddItem, so GetItem is expected to return the
        // live object that AddItem changes, not a copy.
        Item diamond = ItemManager.instance.GetItem(ItemID.DIAMOND);
        int before = diamond.Count;

        ItemManager.instance.AddItem(ItemID.DIAMOND, 10);
        Assert.Equal(before + 10, diamond.Count);
        // ItemID.Diamond and the int-cast lookup below are expected to reach the same item as
        // ItemID.DIAMOND; adding 10 and using 4 gives before + 6.
        Assert.True(ItemManager.instance.UseItem(ItemID.Diamond, 4));
        Assert.Equal(before + 6, ItemManager.instance.GetItem((int)ItemID.DIAMOND).Count);

        // Two calls give two events, in call order; only the use is flagged as a consume.
        Assert.Equal(2, countEvents.Count);
        Assert.Equal(ItemID.DIAMOND, countEvents[0].itemId);
        Assert.Equal(10, countEvents[0].nums);
        Assert.False(countEvents[0].isConsume);
        Assert.Equal(4, countEvents[1].nums);
        Assert.True(countEvents[1].isConsume);
    }

    [Fact]
    public void ItemsHaveNamesAndSpritesFromTheConfig()
    {
        Item gold = ItemManager.instance.GetItem(ItemID.GOLD);
        Assert.Equal("金币", gold.name);
        Assert.Equal("gold", gold.spriteName);
        Assert.Equal("role", ItemManager.instance.GetItem(GameDataManager.getCurrentRoleId()).tag);
    }

    [Fact]
    public void UseItem_RefusesWhenShort()
    {
        Item gold = ItemManager.instance.GetItem(ItemID.GOLD);
        int count = gold.Count;

        // Asking for one more than is held fails with no change and no event. Using exactly the
        // held count then succeeds and leaves 0, so the check allows the boundary.
        Assert.False(ItemManager.instance.UseItem(ItemID.GOLD, count + 1));
        Assert.Equal(count, gold.Count);
        Assert.Empty(countEvents);

        Assert.True(ItemManager.instance.UseItem((int)ItemID.GOLD, count));
        Assert.Equal(0, gold.Count);
    }

    [Fact]
    public void CloneItem_IsDetached()
    {
        Item live = ItemManager.instance.GetItem(ItemID.DIAMOND);
        int count = live.Count;

        Item clone = ItemManager.instance.CloneItem((int)ItemID.DIAMOND, 9);
        Assert.NotSame(live, clone);
        Assert.Equal(9, clone.Count);
        Assert.Equal(live.name, clone.name);
        Assert.Equal(live.spriteName, clone.spriteName);

        // Changing the clone leaves the live count alone and fires nothing.
        clone.Count += 100;
        Assert.Equal(count, live.Count);
        Assert.Empty(countEvents);
    }

    [Fact]
    public void UpgradeItemTo_SetsTheLevelAndFiresTheEvent()
    {
        int roleId = GameDataManager.getCurrentRoleId();
        ItemManager.instance.UpgradeItemTo(roleId, 3);

        Assert.Equal(3, ItemManager.instance.GetItem(roleId).Level);
        Assert.Single(upgradeEvents);
        Assert.Equal(roleId, (int)upgradeEvents[0].itemId);
    }

    [Fact]
    public void CountsAndLevelsAreKeptForTheNextRun()
    {
        ItemManager.instance.AddItem(ItemID.GOLD, 25);
        ItemManager.instance.UpgradeItemTo(GameDataManager.getCurrentRoleId(), 4);
        int gold = ItemManager.instance.GetItem(ItemID.GOLD).Count;

        // A second run: the PlayerPrefs file read afresh from another data folder.
        string dataDir = Application.persistentDataPath;
        // A GUID-named folder keeps separate runs of this test from sharing a data folder.
        string nextRun = Path.Combine(Path.GetTempPath(), "game-tests-next-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(nextRun);
        File.Copy(Path.Combine(dataDir, "PlayerPrefs.txt"), Path.Combine(nextRun, "PlayerPrefs.txt"));
        // The new ItemManager reads its prefs from this folder. The finally block puts the old
        // folder back even when an assertion fails.
        Environment.SetEnvironmentVariable("UNITY_DATA_DIR", nextRun);
        try
        {
            ItemManager next = new ItemManager();
            Assert.Equal(gold, next.GetItem(ItemID.GOLD).Count);
            Assert.Equal(4, next.GetItem(GameDataManager.getCurrentRoleId()).Level);
            // The second manager builds its own item objects; it does not share the singleton's.
            Assert.NotSame(ItemManager.instance.GetItem(ItemID.GOLD), next.GetItem(ItemID.GOLD));
        }
        finally
        {
            Environment.SetEnvironmentVariable("UNITY_DATA_DIR", dataDir);
        }
    }

    [Fact]
    public void UnknownIds()
    {
        // An unknown id gives null from GetItem, but AddItem and CloneItem throw
        // KeyNotFoundException instead, and no count event results.
        Assert.Null(ItemManager.instance.GetItem(987654));
        Assert.Throws<KeyNotFoundException>(() => ItemManager.instance.AddItem(987654, 1));
        Assert.Throws<KeyNotFoundException>(() => ItemManager.instance.CloneItem(987654, 1));
        Assert.Empty(countEvents);
    }
}
