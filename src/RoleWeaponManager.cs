using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Role weapons (items tagged "roleWeapon") from the "RoleWeaponConfig" config; evolving raises the
/// weapon's item level to its next evolve level.
/// </summary>
public class RoleWeaponManager
{
    private const string FILE_NAME = "RoleWeaponConfig";
    private List<RoleWeaponConfig> configs = new List<RoleWeaponConfig>();

    private static RoleWeaponManager _instance;

    public static RoleWeaponManager instance {
        get {
            if (_instance == null) {
                _instance = new RoleWeaponManager();
                _instance.LoadConfig();
            }
            return _instance;
        }
    }

    private RoleWeaponManager() { }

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

    public RoleWeaponConfig GetWeaponConfigById(int weaponId)
    {
        foreach (RoleWeaponConfig config in configs) {
            if (config.weaponId == weaponId)
                return config;
        }
        return null;
    }

    public bool CurWeaponCanEvo(int weaponId)
    {
        return GetWeaponConfigById(weaponId).GetNextEvolve() != null;
    }

    /// <summary>
    /// The level the next evolve reaches; the weapon's level at the top.
    /// </summary>
    public int GetEvoTargetLevel(int weaponId)
    {
        RoleWeaponEvolve next = GetWeaponConfigById(weaponId).GetNextEvolve();
        return next != null ? next.level : ItemManager.instance.GetItem(weaponId).Level;
    }

    /// <summary>
    /// A new instance of the weapon's model view in the scene.
    /// </summary>
    public GameObject GetWeaponModelById(int weaponId)
    {
        return Object.Instantiate(Resources.Load(GetWeaponConfigById(weaponId).model)) as GameObject;
    }

    /// <summary>
    /// Pays the next evolve's price and raises the weapon to its level (ItemUpgradeEvent).
    /// </summary>
    public void OneKeyUpgradeWeapon(int weaponId)
    {
        if (!CurWeaponCanEvo(weaponId)) {
            return;
        }
        PayTools.UpgradeMaxLevel(weaponId, GetEvoTargetLevel(weaponId), GetWeaponConfigById(weaponId).GetOneKeyEvoPrice(), null);
    }
}
