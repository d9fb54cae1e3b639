using UnityEngine;

/// <summary>
/// Prices by pay config id and purchases with them. A Currency price is paid from the inventory
/// (ItemManager); when the player has too little, the missing currency (the price's lessBuyNum) is
/// bought with money through PaymentManager and the purchase is tried again. A Cash price is paid
/// through PaymentManager.
/// </summary>
public static class PayTools
{
    /// <summary>
    /// The price of the pay config id, or null when there is no such config.
    /// </summary>
    public static PayPrice GetPrice(int priceId)
    {
        PayConfigItem config = PayConfigManager.getPayConfig(priceId);
        if (config == null)
            return null;
        PayPrice price = new PayPrice();
        price.priceId = priceId;
        price.lessBuyNum = config.priceInLess;
        if (config.priceInCoin > 0) {
            price.payType = PayType.Currency;
            price.itemId = (int)ItemID.Coin;
            price.payNum = config.priceInCoin;
        }
        else if (config.priceInDiamond > 0) {
            price.payType = PayType.Currency;
            price.itemId = (int)ItemID.Money;
            price.payNum = config.priceInDiamond;
        }
        else {
            price.payType = PayType.Cash;
            price.itemId = (int)ItemID.Invalid;
            price.payNum = config.priceInMoney;
        }
        return price;
    }

    public static void BuyItem(int itemId, int priceId, int count, PayPos pos)
    {
        BuyItem(itemId, priceId, count, pos, null);
    }

    /// <summary>
    /// Pays the price, then adds count of the item; callback hears whether it was bought.
    /// </summary>
    public static void BuyItem(int itemId, int priceId, int count, PayPos pos, CallBack_Void_B callback)
    {
        Pay(priceId, itemId, count, delegate(bool paid) {
            if (paid) {
                ItemManager.instance.AddItem(itemId, count);
            }
            if (callback != null) {
                callback(paid);
            }
        });
    }

    /// <summary>
    /// Pays the price, then raises the item to level; callback hears whether it was bought.
    /// </summary>
    public static void UpgradeMaxLevel(int itemId, int level, int priceId, CallBack_Void_B callback)
    {
        Pay(priceId, itemId, 1, delegate(bool paid) {
            if (paid) {
                ItemManager.instance.UpgradeItemTo(itemId, level);
            }
            if (callback != null) {
                callback(paid);
            }
        });
    }

    /// <summary>
    /// Pays the price of priceId for count of itemId and tells paid whether it was paid. No
    /// config: not paid.
    /// </summary>
    public static void Pay(int priceId, int itemId, int count, CallBack_Void_B paid)
    {
        PayPrice price = GetPrice(priceId);
        if (price == null) {
            Debug.LogError("No pay config " + priceId);
            paid(false);
            return;
        }
        if (price.payType == PayType.Cash) {
            PaymentManager.instance.StartBuyItem(priceId, itemId, count, delegate(bool result, int num, int id) {
                paid(result);
            });
            return;
        }
        if (ItemManager.instance.UseItem(price.itemId, price.payNum)) {
            paid(true);
            return;
        }
        // Too little currency: buy the missing amount with money, then try again.
        PaymentManager.instance.StartBuyItem(-1, price.itemId, price.lessBuyNum, delegate(bool result, int num, int id) {
            if (result) {
                Pay(priceId, itemId, count, paid);
            }
            else {
                paid(false);
            }
        });
    }
}
