/*
 * Shows the diamond and gold counts from ItemManager. It reads them once in Awake and again
 * whenever an ItemCountChangeEvent concerns either currency, and its purchase buttons delegate to
 * the shared ModelLevelImpl.
 */
using UnityEngine;

public class UI_CurrencyPanel : MonoBehaviour {
    public UILabel diamondLabel;
    public UILabel goldLabel;

    void Awake() {
        RefreshCurrency();
        GameEventDispatcher.addListener("ItemCountChangeEvent", OnItemCountChangeEvent);
    }
    void OnDestroy() {
        // Removing the listener pairs with Awake, so the dispatcher stops calling a destroyed
        // panel.
        GameEventDispatcher.removeListener("ItemCountChangeEvent", OnItemCountChangeEvent);
    }
    public void OnClickPurchaseDiamond() {
        ModelLevelUIController.ModelLevelImpl.PurchaseDiamond();
    }
    public void OnClickPurchaseCoin() {
        ModelLevelUIController.ModelLevelImpl.PurchaseCoin();
    }
    void RefreshCurrency() {
        diamondLabel.text = ItemManager.instance.GetItem(ItemID.DIAMOND).Count.ToString();
        goldLabel.text = ItemManager.instance.GetItem(ItemID.GOLD).Count.ToString();
    }
    public void OnItemCountChangeEvent(object sender, GameEvent evt) {
        // The cast throws if another event type is dispatched under this name.
        ItemCountChangeEvent countEvt = (ItemCountChangeEvent)evt;
        if ((ItemID.GOLD == countEvt.itemId) || (ItemID.DIAMOND == countEvt.itemId)) {
            RefreshCurrency();
        }
    }
}
