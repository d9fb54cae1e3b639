using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each role's property page (level, experience, property upgrades) is a RolePropertyConfig loaded
/// from the "RolePropertyConfig" config and found by its roleId.
/// </summary>
public class RolePropertyManager
{
    private const string FILE_NAME = "RolePropertyConfig";
    private List<RolePropertyConfig> configs = new List<RolePropertyConfig>();

    private static RolePropertyManager _instance;

    public static RolePropertyManager instance {
        get {
            if (_instance == null) {
                _instance = new RolePropertyManager();
                _instance.LoadConfig();
            }
            return _instance;
        }
    }

    private RolePropertyManager() { }

    private void LoadConfig() {
        FileUtil.loadConfig(FILE_NAME, ref configs, OnCfgUpdateResult, false);
    }

    private void OnCfgUpdateResult(string cfgName) {
        if (cfgName == FILE_NAME) {
            LoadConfig();
        }
    }

    public RolePropertyConfig GetRoleProperty(int roleId) {
        foreach (RolePropertyConfig config in configs) {
            if (config.roleId == roleId)
                return config;
        }
        return null;
    }

    public RolePropertyConfig GetRoleProperty(RolePropertyID id) {
        return GetRoleProperty((int)id);
    }

    /// <summary>
    /// Level of the current role.
    /// </summary>
    public int GetRoleLevel() {
        return GetRoleProperty(GameDataManager.getCurrentRoleId()).GetRoleLevel();
    }

    public GameObject GetRolePropertyPrefab(Transform parent) {
        return NGUITools.AddChild(parent.gameObject, Resources.Load("UI/RolePropertyPrefab") as GameObject);
    }

    /// <summary>
    /// Pays the property's price item and raises the property one step; listeners hear
    /// "RolePropertyUpgradeEvent". Short of the price item, a tip says so.
    /// </summary>
    public void UpgradeProperty(int roleId, int propertyId, PayPos pos) {
        var property = GetRoleProperty(roleId).GetRoleProperty(propertyId);
        Item price = property.GetPriceItem();
        if (ItemManager.instance.UseItem((ItemID)price.itemId, price.Count)) {
            property.upgradeCount++;
            GameEventDispatcher.dispatcherEvent("RolePropertyUpgradeEvent", new UI_RolePropertyUpgradeEvent(propertyId));
        }
        else {
            UIManager.instance.showAlertTip(ItemManager.instance.GetItem(price.itemId).name + "不足");
        }
    }
}
