using System.Collections.Generic;

/// <summary>
/// One role weapon's row of the "RoleWeaponConfig" config. The weapon is an item whose level is
/// the weapon's; evolves lists, in order, the levels it evolves to and the pay config id of each
/// evolve.
/// </summary>
public class RoleWeaponConfig
{
    public int weaponId;
    public string model;
    public int UnlockPayConfigId;
    public List<RoleWeaponEvolve> evolves = new List<RoleWeaponEvolve>();

    /// <summary>
    /// The next evolve from the weapon's level, or null at the top.
    /// </summary>
    public RoleWeaponEvolve GetNextEvolve()
    {
        int level = ItemManager.instance.GetItem(weaponId).Level;
        foreach (RoleWeaponEvolve evolve in evolves) {
            if (evolve.level > level)
                return evolve;
        }
        return null;
    }

    /// <summary>
    /// Pay config id of the next evolve; 0 at the top.
    /// </summary>
    public int GetOneKeyEvoPrice()
    {
        RoleWeaponEvolve next = GetNextEvolve();
        return next != null ? next.payConfigId : 0;
    }
}

public class RoleWeaponEvolve
{
    public int level;
    public int payConfigId;
}
