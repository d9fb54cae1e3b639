using UnityEngine;

/// <summary>
/// The player's VIP level is the level of the VIP item (ItemID.VipId). Upgrades are bought through
/// the pay classes; a paid purchase raises the item one level.
/// </summary>
public class VipManager
{
    private const int Max_Vip_Level = 3;
    /// <summary>
    /// Pay price id of the upgrade to VIP level i + 1.
    /// </summary>
    private static readonly int[] Upgrade_Price_Ids = { 41, 42, 43 };

    private static VipManager _instance;

    public static VipManager instance {
        get {
            if (_instance == null) {
                _instance = new VipManager();
            }
            return _instance;
        }
    }

    private VipManager() { }

    public int getVipLevel() {
        return ItemManager.instance.GetItem(ItemID.VipId).Level;
    }

    public string getVIPNameByLevel(int level) {
        return "VIP" + level;
    }

    public bool hasNextLevel() {
        return getVipLevel() < Max_Vip_Level;
    }

    /// <summary>
    /// Price id of the next level; at the top level, that of the top level.
    /// </summary>
    public int GetVipUpgradePrice() {
        int level = getVipLevel();
        return Upgrade_Price_Ids[level < Max_Vip_Level ? level : Max_Vip_Level - 1];
    }

    public void OnUpgradeVip() {
        PaymentManager.instance.StartBuyItem(GetVipUpgradePrice(), (int)ItemID.VipId, 1, OnBuyVipResult);
    }

    private void OnBuyVipResult(bool result, int num, int id) {
        if (result) {
            levelUp();
        }
    }

    public void levelUp() {
        if (hasNextLevel()) {
            ItemManager.instance.UpgradeItemTo((int)ItemID.VipId, getVipLevel() + 1);
        }
    }

    /// <summary>
    /// Plays the current role's select animation on a role model shown in a VIP/push page.
    /// </summary>
    public void PlayUISelect(GameObject model) {
        UIAnimatorControl animCtrl = model.GetComponent<UIAnimatorControl>();
        if (animCtrl == null) {
            animCtrl = model.AddComponent<UIAnimatorControl>();
        }
        animCtrl.PlaySelect(GameDataManager.getCurrentRoleIndex(), true, true);
    }
}
