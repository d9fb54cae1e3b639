using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turret weapons from the "WeaponConfig" config. The current weapon is the one whose id the game
/// values hold (G_DataType.Weapon_Id), or the first weapon.
/// </summary>
public class UIWeaponManager
{
    private const string FILE_NAME = "WeaponConfig";
    private List<WeaponConfig> configs = new List<WeaponConfig>();

    private static UIWeaponManager _instance;

    public static UIWeaponManager instance {
        get {
            if (_instance == null) {
                _instance = new UIWeaponManager();
                _instance.LoadConfig();
            }
            return _instance;
        }
    }

    private UIWeaponManager() { }

    private void LoadConfig()
    {
        FileUtil.loadConfig(FILE_NAME, ref configs, OnCfgUpdateResult, false);
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName == FILE_NAME) {
            LoadConfig();
        }
    }

    WeaponConfig GetConfig(int weaponId)
    {
        foreach (WeaponConfig config in configs) {
            if (config.weaponId == weaponId)
                return config;
        }
        return null;
    }

    WeaponConfig CurConfig()
    {
        WeaponConfig config = GetConfig(GameDataManager.getVali(G_DataType.Weapon_Id));
        return config != null ? config : configs[0];
    }

    public bool IsCurWeaponMaxEvoLevel()
    {
        WeaponConfig config = CurConfig();
        return ItemManager.instance.GetItem(config.weaponId).Level >= config.maxEvoLevel;
    }

    public int GetWeaponMaxEvoLevel()
    {
        return CurConfig().maxEvoLevel;
    }

    public string GetQualitySprite(int level)
    {
        return "weapon_quality_" + level;
    }

    /// <summary>
    /// Pay config id of evolving the weapon from level to the top; 0 at the top.
    /// </summary>
    public int GetWeaponOneKeyEvoPrice(int weaponId, int level)
    {
        WeaponConfig config = GetConfig(weaponId);
        return level < config.maxEvoLevel ? config.oneKeyEvoPayConfigId : 0;
    }

    /// <summary>
    /// A new instance of the current weapon's model (with its WeaponDriver) under parent.
    /// </summary>
    public GameObject GetWeaponDriverModel(Transform parent)
    {
        return NGUITools.AddChild(parent.gameObject, Resources.Load(CurConfig().model) as GameObject);
    }

    /// <summary>
    /// Pays the one-key evolve price and raises the weapon to the top level (ItemUpgradeEvent).
    /// </summary>
    public void OnBuyOneKeyEvole(int weaponId, PayPos pos)
    {
        WeaponConfig config = GetConfig(weaponId);
        int level = ItemManager.instance.GetItem(weaponId).Level;
        if (level >= config.maxEvoLevel) {
            return;
        }
        PayTools.UpgradeMaxLevel(weaponId, config.maxEvoLevel, GetWeaponOneKeyEvoPrice(weaponId, level), null);
    }
}
