using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Equipment items (tag "equip"): one per role, owned when its count is above 0, its item level is
/// the equipment level. Rows come from the "EquipConfig" config.
/// </summary>
public class EquipmentManager
{
    private const string FILE_NAME = "EquipConfig";
    // The one-key upgrade of the offer panel raises to level 5, the top.
    public int EquipMaxLeve = 5;
    private List<EquipConfig> equipConfigs = new List<EquipConfig>();

    private static EquipmentManager _instance;

    public static EquipmentManager instance {
        get {
            if (_instance == null) {
                _instance = new EquipmentManager();
                _instance.LoadConfig();
            }
            return _instance;
        }
    }

    private EquipmentManager() { }

    private void LoadConfig() {
        FileUtil.loadConfig(FILE_NAME, ref equipConfigs, OnCfgUpdateResult, false);
    }

    private void OnCfgUpdateResult(string cfgName) {
        if (cfgName == FILE_NAME) {
            LoadConfig();
        }
    }

    public EquipConfig GetEquipConfig(int equipId) {
        foreach (EquipConfig config in equipConfigs) {
            if (config.equipId == equipId)
                return config;
        }
        return null;
    }

    public int GetEquipidByRole(int roleId) {
        foreach (EquipConfig config in equipConfigs) {
            if (config.roleId == roleId)
                return config.equipId;
        }
        return -1;
    }

    /// <summary>
    /// -1 stands for the current role's equipment.
    /// </summary>
    public bool IsCruEquipMaxLevel(int equipId) {
        if (equipId == -1) {
            equipId = GetEquipidByRole(GameDataManager.getCurrentRoleId());
        }
        return ItemManager.instance.GetItem(equipId).Level >= EquipMaxLeve;
    }

    public bool IsGetAllEquip() {
        foreach (EquipConfig config in equipConfigs) {
            if (ItemManager.instance.GetItem(config.equipId).Count <= 0)
                return false;
        }
        return true;
    }

    /// <summary>
    /// A new instance of the equipment's model view under parent.
    /// </summary>
    public GameObject GetEquipModel(int equipId, Transform parent) {
        return NGUITools.AddChild(parent.gameObject, Resources.Load(GetEquipConfig(equipId).model) as GameObject);
    }
}
