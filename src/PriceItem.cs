using UnityEngine;

/// <summary>
/// Shows one price: the currency's sprite and the amount, or for a Cash price the amount in yuan
/// without a sprite. No price (null) hides it.
/// </summary>
public class PriceItem : MonoBehaviour
{
    public UISprite icon;
    public UILabel num;

    public void Refresh(PayPrice price)
    {
        if (price == null) {
            gameObject.SetActive(false);
            return;
        }
        if (price.payType == PayType.Cash) {
            icon.gameObject.SetActive(false);
            num.text = price.payNum + "元";
        }
        else {
            icon.gameObject.SetActive(true);
            icon.spriteName = ItemManager.instance.GetItem(price.itemId).spriteName;
            num.text = price.payNum.ToString();
        }
    }
}
