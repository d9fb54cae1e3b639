using System.Collections.Generic;
using System.Xml.Serialization;

/// <summary>
/// One role's row of the "RolePropertyConfig" config: the experience each role level needs and the
/// properties that can be upgraded. The role's level, experience, fight value and each property's
/// upgrade count are the player's, kept in PlayerPrefs by role id.
/// </summary>
public class RolePropertyConfig
{
    public int roleId;
    public int maxLevel = 30;
    /// <summary>
    /// Experience needed to go from each level to the next; levels past the last row use the last row.
    /// </summary>
    public List<RoleLevelProperty> levels = new List<RoleLevelProperty>();
    public List<RoleProperty> properties = new List<RoleProperty>();

    [XmlIgnore]
    public int Experience {
        get { return PlayerUtils.GetInt("role_exp_" + roleId, 0); }
        private set { PlayerUtils.Save("role_exp_" + roleId, value); }
    }

    [XmlIgnore]
    public int FightValue {
        get { return PlayerUtils.GetInt("role_fight_" + roleId, 0); }
    }

    public int GetRoleLevel()
    {
        return PlayerUtils.GetInt("role_level_" + roleId, 1);
    }

    public RoleLevelProperty GetLvelPropertyByLevel(int level)
    {
        foreach (RoleLevelProperty row in levels) {
            if (row.level == level)
                return row;
        }
        return levels[levels.Count - 1];
    }

    /// <summary>
    /// Adds experience; each time it reaches the level's need, the need is spent and the role goes
    /// up a level, up to maxLevel.
    /// </summary>
    public void AddExperence(int exp)
    {
        int level = GetRoleLevel();
        int experience = Experience + exp;
        while (level < maxLevel && experience >= GetLvelPropertyByLevel(level).experence) {
            experience -= GetLvelPropertyByLevel(level).experence;
            level++;
        }
        PlayerUtils.Save("role_level_" + roleId, level);
        Experience = experience;
    }

    public void AddFightValueImmediate(int value)
    {
        PlayerUtils.Save("role_fight_" + roleId, FightValue + value);
    }

    public RoleProperty GetRoleProperty(int propertyId)
    {
        foreach (RoleProperty property in properties) {
            if (property.propertyId == propertyId) {
                property.roleId = roleId;
                return property;
            }
        }
        return null;
    }

    /// <summary>
    /// What the property's upgrades have added so far.
    /// </summary>
    public float GetPropertyAdd(int propertyId)
    {
        RoleProperty property = GetRoleProperty(propertyId);
        return property.addPerUpgrade * property.upgradeCount;
    }

    public string GetPropertyName(int propertyId)
    {
        return GetRoleProperty(propertyId).name;
    }

    /// <summary>
    /// How many properties the player can upgrade now with what the player has.
    /// </summary>
    public int GetOnekeyUpgradeCount()
    {
        int count = 0;
        foreach (RoleProperty row in properties) {
            Item price = GetRoleProperty(row.propertyId).GetPriceItem();
            if (ItemManager.instance.GetItem(price.itemId).Count >= price.Count)
                count++;
        }
        return count;
    }
}

public class RoleLevelProperty
{
    public int level;
    public int experence;
}

/// <summary>
/// One upgradable property of a role: each upgrade adds addPerUpgrade and costs basePrice plus
/// priceAddPerUpgrade per upgrade already made, of item priceItemId.
/// </summary>
public class RoleProperty
{
    public int propertyId;
    public string name;
    public float addPerUpgrade;
    public int priceItemId;
    public int basePrice;
    public int priceAddPerUpgrade;

    [XmlIgnore]
    public int roleId;

    [XmlIgnore]
    public int upgradeCount {
        get { return PlayerUtils.GetInt("role_property_" + roleId + "_" + propertyId, 0); }
        set { PlayerUtils.Save("role_property_" + roleId + "_" + propertyId, value); }
    }

    /// <summary>
    /// The price of the next upgrade, as an item whose Count is the amount.
    /// </summary>
    public Item GetPriceItem()
    {
        return ItemManager.instance.CloneItem(priceItemId, basePrice + priceAddPerUpgrade * upgradeCount);
    }
}
