using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Roles are items (id 100 + index) whose item level is the role level; their sprites, models and
/// prices come from the "RoleConfig" config.
/// </summary>
public class RoleManager
{
    private const string FILE_NAME = "RoleConfig";
    // The one-key upgrade of the offer panel raises to level 5, the top.
    private const int Role_Max_Level = 5;
    private List<RoleAttr> roleAttrs = new List<RoleAttr>();

    private static RoleManager _instance;

    public static RoleManager instance {
        get {
            if (_instance == null) {
                _instance = new RoleManager();
                _instance.LoadConfig();
            }
            return _instance;
        }
    }

    private RoleManager() { }

    private void LoadConfig() {
        FileUtil.loadConfig(FILE_NAME, ref roleAttrs, OnCfgUpdateResult, false);
    }

    private void OnCfgUpdateResult(string cfgName) {
        if (cfgName == FILE_NAME) {
            LoadConfig();
        }
    }

    public RoleAttr getRoleAttr(int roleId) {
        foreach (RoleAttr attr in roleAttrs) {
            if (attr.roleId == roleId)
                return attr;
        }
        return null;
    }

    public string GetHalfBodySprite(int roleId) {
        return getRoleAttr(roleId).halfBodySprite;
    }

    public int GetRoleLevel(int roleId) {
        return ItemManager.instance.GetItem(roleId).Level;
    }

    public int GetRoleMaxLevel() {
        return Role_Max_Level;
    }

    /// <summary>
    /// A new instance of the role's model view in the scene.
    /// </summary>
    public GameObject getRoleModel(int roleId) {
        return Object.Instantiate(Resources.Load(getRoleAttr(roleId).model)) as GameObject;
    }
}
