using UnityEngine;

/// <summary>
/// Told whether a purchase was paid, with the count and item id bought.
/// </summary>
public delegate void OnPayResult(bool result, int count, int itemId);

/// <summary>
/// Purchases through the billing SDK (paymentSdk). StartBuyItem(priceId, itemId, count, cb): with a
/// Currency price the price is paid from the inventory; otherwise (a Cash price, or priceId -1: the
/// item itself bought with money) the billing SDK is asked. Coins and diamonds bought with money are
/// added to the inventory here; anything else is granted by the caller on a paid result.
/// </summary>
public class PaymentManager
{
    private static PaymentManager _instance;

    public static PaymentManager instance {
        get {
            if (_instance == null) {
                _instance = new PaymentManager();
            }
            return _instance;
        }
    }

    public PaymentSdk paymentSdk = new PaymentSdk();

    private PaymentManager() { }

    public void StartBuyItem(int priceId, int itemId, int count, OnPayResult callback)
    {
        PayPrice price = priceId > 0 ? PayTools.GetPrice(priceId) : null;
        if (price != null && price.payType == PayType.Currency) {
            bool paid = ItemManager.instance.UseItem(price.itemId, price.payNum);
            callback(paid, count, itemId);
            return;
        }
        int money = price != null ? price.payNum : 0;
        paymentSdk.buy(itemId, count, money, delegate(bool paid) {
            if (paid && (itemId == (int)ItemID.Coin || itemId == (int)ItemID.Money)) {
                ItemManager.instance.AddItem(itemId, count);
            }
            if (!paid) {
                Debug.Log("Purchase of " + count + " x item " + itemId + " not paid");
            }
            callback(paid, count, itemId);
        });
    }
}
