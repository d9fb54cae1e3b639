/*
 * Fills a push card that offers either a VIP upgrade or a role purchase, and plays its particle
 * effect. RefreshCard sets the text, role art, highlighted role slot and price from the
 * PushMessage. Enabling the card starts a delayed particle flash, ShowCardBuy flashes it at once
 * after a purchase, and ShowIsGet swaps the price for the owned label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PushCardUI : MonoBehaviour
{
    public GameObject cardParticle;
    public UISprite roleSprite;

    public UISprite[] roles;
    public UILabel vipSprite;

    public UILabel desLabel;
    public float waitTime = 2f;

    public PriceItem currency;

    public GameObject getLabel;

    void OnEnable()
    {
        StartCoroutine("ShowParticle");
    }

    public void RefreshCard(PushMessage message)
    {
        bool isVip = message.pushType == PushType.vipUpgrade;
        Item item = ItemManager.instance.GetItem(message.itemIdOrDegree);
        vipSprite.gameObject.SetActive(isVip);

        // Role ids are offset by 100, so current role 102 shows sprite "ultraman_role_3".
        roleSprite.spriteName = "ultraman_role_" + (GameDataManager.getCurrentRoleId() - 100 + 1);
        // Stays 0 when the push type is neither a VIP upgrade nor a role purchase.
        int priceId = 0;
        if (isVip)
        {
            // Names the VIP level one above the item's level.
            desLabel.text = VipManager.instance.getVIPNameByLevel(item.Level + 1) + "享受更多特权";
            priceId = VipManager.instance.GetVipUpgradePrice();
            roles[4].gameObject.SetActive(true);
        }
        else
        {
            if (message.pushType == PushType.buyRole)
            {
                desLabel.text = "你需要一个强力的奥特曼";
                priceId = message.priceId;
                roles[1].gameObject.SetActive(true);
            }
        }
        PayPrice price = PayTools.GetPrice(priceId);
        currency.Refresh(price);

        roleSprite.MakePixelPerfect();
    }

    IEnumerator ShowParticle()
    {
        // With waitTime at 2, the particle appears 2 s after enabling and hides at 4 s.
        yield return new WaitForSeconds(waitTime);
        cardParticle.SetActive(true);
        yield return new WaitForSeconds(waitTime);
        cardParticle.SetActive(false);
    }

    /// <summary>
    /// 购买后弹出粒子
    /// </summary>
    public void ShowCardBuy()
    {
        StartCoroutine("ShowParticNow");
    }

    IEnumerator ShowParticNow()
    {
        cardParticle.SetActive(true);
        yield return new WaitForSeconds(waitTime);
        cardParticle.SetActive(false);
    }

    public void ShowIsGet()
    {
        currency.gameObject.SetActive(false);
        getLabel.SetActive(true);
    }
}
