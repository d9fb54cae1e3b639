/*
 * Drives a Unity panel that sells stamina, either as a fixed top-up or as a permanent purchase.
 * When enabled, it fills the two price displays from pay config entries and starts a coroutine
 * that refreshes the current/max stamina label every second. Each purchase path first tries to
 * charge coins or diamonds. If no such price exists or the charge fails, it hands off to a
 * real-money payment or to ModelLevelImpl, whose success callback reruns the same deal method with
 * force set so the reward is granted. Closing the panel hides it and stops its coroutines.
 */
using UnityEngine;
using System.Collections;

public class UI_ModelLeveBuyPhysicalPanel : MonoBehaviour
{
    public const string Name = "ModelLeveBuyPhysicalPanel";

    public UILabel label;

    public UILabel Coin_Buy_Physical_Price_Label;
    public UILabel Coin_Buy_Physical_Number_Label;
    public UILabel Diamond_Buy_Physical_Label;

    public UISprite spBuyPhysicalPrice;
    public UISprite spBuyEndless;

    /// <summary>
    /// Runs on every activation, so prices and the stamina amount reflect the config at that
    /// moment; the polling coroutine starts here and is stopped on close.
    /// </summary>
    void OnEnable()
    {
        SetPriceInfo(ModelLevelConfig.getInstance().physicPayConfigId, spBuyPhysicalPrice, Coin_Buy_Physical_Price_Label);
        SetPriceInfo(ModelLevelConfig.getInstance().endLessPayConfigId, spBuyEndless, Diamond_Buy_Physical_Label);
        Coin_Buy_Physical_Number_Label.text = ModelLevelConfig.getInstance().physicAdd + "点";

        StartCoroutine(showPoint());
    }

    /// <summary>
    /// Shows one price, with coin taking precedence over diamond. For example, priceInCoin 0 and
    /// priceInDiamond 50 shows the Money item's sprite and "50". With neither set, the icon is
    /// hidden and priceInMoney is shown with a currency suffix. Either UI reference may be null and
    /// is then skipped.
    /// </summary>
    private void SetPriceInfo(int payConfigId, UISprite spLogo, UILabel labPrice)
    {
        PayConfigItem payConfig = PayConfigManager.getPayConfig(payConfigId);
        if (payConfig.priceInCoin > 0)
        {
            if (spLogo != null)
            {
                spLogo.gameObject.SetActive(true);
                spLogo.spriteName = ItemManager.instance.GetItem(ItemID.Coin).spriteName;
            }
            if (labPrice != null)
            {
                labPrice.text = payConfig.priceInCoin.ToString();
            }
        }
        else if (payConfig.priceInDiamond > 0)
        {
            if (spLogo != null)
            {
                spLogo.gameObject.SetActive(true);
                spLogo.spriteName = ItemManager.instance.GetItem(ItemID.Money).spriteName;
            }
            if (labPrice != null)
            {
                labPrice.text = payConfig.priceInDiamond.ToString();
            }
        }
        else
        {
            if (spLogo != null)
            {
                spLogo.gameObject.SetActive(false);
            }
            if (labPrice != null)
            {
                labPrice.text = payConfig.priceInMoney + " 元";
            }
        }
    }

    void OnClose()
    {
        OnClickCloseButton();
    }

    public void OnClickCloseButton()
    {
        UIManager.instance.HidePanel(Name, false);
        StopAllCoroutines();
    }

    /// <summary>
    /// Polls rather than reacting to changes, so the label can lag the real value by up to one
    /// second; the loop never ends on its own.
    /// </summary>
    IEnumerator showPoint()
    {
        while (true)
        {
            label.text = ModelLevelManager.instance.getPhysicalNumber() + "/" + ModelLevelManager.instance.getMaxPhysicalNumber();
            yield return new WaitForSeconds(1);

        }
    }



    public void clickBuyPhysical()
    {
        // Only an exact match blocks the purchase. Otherwise the purchase intent is logged before
        // buying.
        if (ModelLevelManager.instance.getMaxPhysicalNumber() == ModelLevelManager.instance.getPhysicalNumber())
        {
            UIManager.instance.showAlertTip("体力已满，无需购买体力！");
        }
        else
        {
            LogSender.SaveIntentPayInfo(PayReason.PURCHASE_ACTION, 240, 10, -1, PayPos.POS_312, "");
            buyPhysical();
        }
    }

   

    public void buyPhysical()
    {
        dealBuyPhysical();
    }

    /// <summary>
    /// force is passed as true only by the result callbacks, after an external purchase reports
    /// success.
    /// </summary>
    void dealBuyPhysical(bool force = false)
    {
        PayConfigItem payConfig = PayConfigManager.getPayConfig(ModelLevelConfig.getInstance().physicPayConfigId);

        ItemID itemId = ItemID.Invalid;
        int itemNum = 0;
        string display = "";
        if (payConfig.priceInCoin > 0)
        {
            itemId = ItemID.Coin;
            itemNum = payConfig.priceInCoin;
            display = "消耗" + payConfig.priceInCoin + "金币，体力增加" + ModelLevelConfig.getInstance().physicAdd + "点！";
        }
        else if (payConfig.priceInDiamond > 0)
        {
            itemId = ItemID.Money;
            itemNum = payConfig.priceInDiamond;
            display = "消耗" + payConfig.priceInDiamond + "钻石，体力增加" + ModelLevelConfig.getInstance().physicAdd + "点！";
        }
        else
        {
            display = "体力值增加" + ModelLevelConfig.getInstance().physicAdd + "点";
        }

        // Entered when a coin or diamond price exists, or when forced. A forced call with no coin
        // or diamond price grants the stamina without charging; when such a price exists, UseItem
        // is still tried and its success decides the grant.
        if (itemId > ItemID.Invalid || force)
        {
            if ((itemId == ItemID.Invalid && force) || ItemManager.instance.UseItem(itemId, itemNum))
            {
                ModelLevelManager.instance.buyPhysical(ModelLevelConfig.getInstance().physicAdd);
                UIManager.instance.showAlertTip(display);
                if (payConfig.priceInCoin > 0)
                {
                    SDKManager.instance.sdkInstance.buy("体力值", ModelLevelConfig.getInstance().physicAdd, "coin", payConfig.priceInCoin);
                }
                else if (payConfig.priceInDiamond > 0)
                {
                    SDKManager.instance.sdkInstance.buy("体力值", ModelLevelConfig.getInstance().physicAdd, "diamond", payConfig.priceInDiamond);
                }
                // Returning here keeps a successful in-game charge from also starting an external
                // purchase.
                return;
            }
        }

        // Reached when nothing was charged: either no coin or diamond price exists, or UseItem
        // returned false. A positive real-money price goes to PaymentManager. Otherwise
        // ModelLevelImpl is asked with priceInLess and the item id, which is Invalid when neither
        // coin nor diamond price was set.
        if (payConfig.priceInMoney > 0)
        {
            PaymentManager.instance.StartBuyItem(-1, 240, ModelLevelConfig.getInstance().physicAdd, buyPhysicalMoneyResult);
        }
        else
        {
            ModelLevelUIController.ModelLevelImpl.BuyPermanentPhysical(itemId, payConfig.priceInLess, buyPhysicalResult);
        }
    }

    /// <summary>
    /// Both result handlers re-enter the deal method with force true on success and show the same
    /// failure tip otherwise.
    /// </summary>
    public void buyPhysicalResult(bool result)
    {
        if (result)
        {
            dealBuyPhysical(true);
        }
        else
        {
            UIManager.instance.showAlertTip("购买失败！");
        }
    }

    /// <summary>
    /// The two int parameters are not read; only the success flag matters.
    /// </summary>
    public void buyPhysicalMoneyResult(bool result, int param1, int param2)
    {
        if (result)
        {
            dealBuyPhysical(true);
        }
        else
        {
            UIManager.instance.showAlertTip("购买失败！");
        }
        
    }

    public void clickBuyPermanentPhysical()
    {
        LogSender.SaveIntentPayInfo(PayReason.PURCHASE_ACTION, 240, -1, -1, PayPos.POS_312, "");

        dealBuyPermanentPhysical();
    }

    /// <summary>
    /// Mirrors dealBuyPhysical for the endless pay config, but builds no message text. On success
    /// it hides the panel and stops the label refresh, since a permanent purchase leaves nothing
    /// more to buy here.
    /// </summary>
    void dealBuyPermanentPhysical(bool force = false)
    {
        ItemID itemId = ItemID.Invalid;
        int itemNum = 0;

        PayConfigItem payConfig = PayConfigManager.getPayConfig(ModelLevelConfig.getInstance().endLessPayConfigId);

        if (payConfig.priceInCoin > 0)
        {
            itemId = ItemID.Coin;
            itemNum = payConfig.priceInCoin;
        }
        else if (payConfig.priceInDiamond > 0)
        {
            itemId = ItemID.Money;
            itemNum = payConfig.priceInDiamond;
        }

        if (itemId > ItemID.Invalid || force)
        {
            if ((itemId == ItemID.Invalid && force) || ItemManager.instance.UseItem(itemId, itemNum))
            {
                ModelLevelManager.instance.buyPermanent();
                UIManager.instance.HidePanel(Name, false);
                UIManager.instance.showAlertTip("恭喜！已经购买了永久体力！");
                StopCoroutine("showPoint");
                if (payConfig.priceInCoin > 0)
                {
                    // The SDK is told a quantity of 1 and the currency actually spent.
                    SDKManager.instance.sdkInstance.buy("无限体力值", 1, "coin", payConfig.priceInCoin);
                }
                else if (payConfig.priceInDiamond > 0)
                {
                    SDKManager.instance.sdkInstance.buy("无限体力值", 1, "diamond", payConfig.priceInDiamond);
                }
                return;
            }
        }

        if (payConfig.priceInMoney > 0)
        {
            // The top-up path passes physicAdd as the amount, while this call passes a fixed
            // count.
            PaymentManager.instance.StartBuyItem(-1, 240, 1000, buyPermanentPhysicalMoneyResult);
        }
        else
        {
            ModelLevelUIController.ModelLevelImpl.BuyPermanentPhysical(itemId, payConfig.priceInLess, buyPermanentPhysicalResult);
        }
    }

    public void buyPermanentPhysicalResult(bool result)
    {
        if (result)
        {
            dealBuyPermanentPhysical(true);
        }
        else
        {
            UIManager.instance.showAlertTip("购买失败！");
        }
    }

    public void buyPermanentPhysicalMoneyResult(bool result, int param1, int parma2)
    {
        if (result)
        {
            dealBuyPermanentPhysical(true);
        }
        else
        {
            UIManager.instance.showAlertTip("购买失败！");
        }
    }

    /// <summary>
    /// The static accessor points at the most recently awakened panel and is null before any Awake
    /// runs.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

    static UI_ModelLeveBuyPhysicalPanel _instance;
    public static UI_ModelLeveBuyPhysicalPanel instance
    {
        get
        {
            return _instance;
        }
    }
}
