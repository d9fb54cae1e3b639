/*
 * Checks the offer panel's buy path: prices and icons from the pay config, diamond and coin
 * payment, billing for a shortfall, and hidden buttons at max level. NewPushPanel builds a bare
 * panel, attaches a child object for each widget field the buy path touches, calls Init, then sets
 * the push message and shows it. The constructor and Dispose both set PaymentSdk.answerPaid to
 * false, so billing answers unpaid unless a test turns it on. SetCount reaches an exact count by
 * adding the difference.
 */
using System;
using UnityEngine;
using Xunit;

// Offers (003 UI_CommonPushPanel) and the pay classes behind their buy button: job 17.
public class OfferTests : IDisposable
{
    public OfferTests()
    {
        PaymentSdk.answerPaid = false;
        TestGame.FirstStart();
    }

    public void Dispose()
    {
        PaymentSdk.answerPaid = false;
        FrameDriver.Reset();
    }

    static T Child<T>(GameObject parent, string name) where T : Component
    {
        GameObject go = new GameObject(name);
        // Parenting matters: the property test looks up the spawned effect with rolePos.Find,
        // which searches only that transform's children.
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent.transform;
        return go;
    }

    // The offer panel with the widgets its buy path touches, as level detail embeds it.
    static UI_CommonPushPanel NewPushPanel(PushType type, int itemId)
    {
        GameObject root = new GameObject("PushPanel");
        UI_CommonPushPanel panel = root.AddComponent<UI_CommonPushPanel>();
        panel.rolePos = Child(root, "RolePos").transform;
        panel.cardPos = Child(root, "CardPos").transform;
        panel.PushDesLabel = Child<UILabel>(root, "Des");
        panel.btnLabel = Child<UILabel>(root, "BtnLabel");
        panel.buyButton = Child(root, "Buy");
        panel.buyTP = panel.buyButton.AddComponent<TweenPosition>();
        panel.upgradeRoleTipLabel = Child(root, "UpgradeTip");
        panel.weaponQuality = Child(root, "WeaponQuality");
        panel.nowQuality = Child<UISprite>(panel.weaponQuality, "Now");
        panel.nextQuality = Child<UISprite>(panel.weaponQuality, "Next");
        panel.upgradeEquipLabel = Child<UILabel>(root, "EquipLabel");
        panel.priceNum = Child<UILabel>(root, "PriceNum");
        panel.priceIcon = Child<UISprite>(root, "PriceIcon");
        panel.pushPrce = Child<PriceItem>(root, "Price");
        // The price item's icon and number are created as children of its own object after it
        // exists, since the assertions read them through pushPrce.
        panel.pushPrce.icon = Child<UISprite>(panel.pushPrce.gameObject, "Icon");
        panel.pushPrce.num = Child<UILabel>(panel.pushPrce.gameObject, "Num");
        // Init runs before the message is assigned. ShowPushItemUI then fills price, labels and
        // button state from that message.
        panel.Init(PayPos.OneKeyUpgrade_PushPanel);
        PushMessage message = new PushMessage();
        message.pushType = type;
        message.itemIdOrDegree = itemId;
        message.positionDes = "offer";
        panel.pushMessage = message;
        panel.ShowPushItemUI();
        return panel;
    }

    static int Count(ItemID id)
    {
        return ItemManager.instance.GetItem(id).Count;
    }

    static void SetCount(ItemID id, int count)
    {
        ItemManager.instance.AddItem(id, count - Count(id));
    }

    [Fact]
    public void RoleOffer_BoughtWithDiamonds_GrantsTheRoleAndLowersDiamonds()
    {
        // 500 diamonds against a price of 200 leaves 300, and a successful buy hides the button.
        SetCount(ItemID.Diamond, 500);
        int roles = ItemManager.instance.GetItem(100).Count;
        UI_CommonPushPanel panel = NewPushPanel(PushType.buyRole, 100);

        // Pay config 61: 200 diamonds.
        Assert.Equal("200", panel.pushPrce.num.text);
        Assert.Equal("diamond", panel.pushPrce.icon.spriteName);

        panel.OnPushBuyClick();

        Assert.Equal(300, Count(ItemID.Diamond));
        Assert.Equal(roles + 1, ItemManager.instance.GetItem(100).Count);
        Assert.False(panel.buyButton.activeSelf);
    }

    [Fact]
    public void RoleOffer_ShortOfDiamonds_BuysTheShortfallWithMoneyFirst()
    {
        // With 50 held and 200 needed, the unpaid answer leaves both diamonds and roles unchanged.
        SetCount(ItemID.Diamond, 50);
        int roles = ItemManager.instance.GetItem(100).Count;
        UI_CommonPushPanel panel = NewPushPanel(PushType.buyRole, 100);

        // The missing diamonds go to billing, which answers unpaid: nothing changes.
        panel.OnPushBuyClick();
        Assert.Equal(50, Count(ItemID.Diamond));
        Assert.Equal(roles, ItemManager.instance.GetItem(100).Count);

        // Paid: the 200 diamonds bought (priceInLess) are added, then the role is bought with 200 of them.
        PaymentSdk.answerPaid = true;
        panel.OnPushBuyClick();
        // Trace: 50 + 200 bought = 250, then 250 - 200 for the role = 50, plus one role.
        Assert.Equal(50, Count(ItemID.Diamond));
        Assert.Equal(roles + 1, ItemManager.instance.GetItem(100).Count);
    }

    [Fact]
    public void RoleOffer_APetOrRoleWeaponGainedMeanwhileLeavesItsBuyButton()
    {
        UI_CommonPushPanel panel = NewPushPanel(PushType.buyRole, 100);

        // Gaining item 31 or item 600 while the role offer is shown leaves its buy button active.
        ItemManager.instance.AddItem(31, 1);
        Assert.True(panel.buyButton.activeSelf);
        ItemManager.instance.AddItem(600, 1);
        Assert.True(panel.buyButton.activeSelf);
    }

    [Fact]
    public void EquipmentOffer_AtTheMaxLevelShowsNoUpgrade()
    {
        // At level 5, equipment 300 is expected to be at its maximum, so both the buy button and
        // the upgrade label are hidden.
        ItemManager.instance.UpgradeItemTo(300, 5);
        UI_CommonPushPanel panel = NewPushPanel(PushType.upgradeEquipment, 300);

        Assert.False(panel.buyButton.activeSelf);
        Assert.False(panel.upgradeEquipLabel.gameObject.activeSelf);
    }

    [Fact]
    public void PropertyOffer_UpgradeCostsCoinsAndRaisesTheNextPrice()
    {
        // Trace: 1000 coins minus the 500 price leaves 500. The next price shows 600, the attack
        // bonus becomes 10, and the effect spawns under rolePos.
        SetCount(ItemID.Coin, 1000);
        UI_CommonPushPanel panel = NewPushPanel(PushType.roleProperty, 0);

        // Property 0 (attack): 500 coins, then 100 more per upgrade made; each upgrade adds 10.
        Assert.Equal("500", panel.priceNum.text);
        Assert.Equal("gold", panel.priceIcon.spriteName);

        panel.OnPushBuyClick();

        Assert.Equal(500, Count(ItemID.Coin));
        Assert.Equal("600", panel.priceNum.text);
        Assert.Equal(10f, RolePropertyManager.instance.GetRoleProperty(100).GetPropertyAdd(0));
        Assert.NotNull(panel.rolePos.Find("RolePropertyEffect(Clone)"));

        // 500 coins left, 600 needed: refused, nothing spent.
        panel.OnPushBuyClick();
        // The refused second buy spends nothing, and the property's upgrade count stays at 1.
        Assert.Equal(500, Count(ItemID.Coin));
        Assert.Equal(1, RolePropertyManager.instance.GetRoleProperty(100).GetRoleProperty(0).upgradeCount);
    }
}
