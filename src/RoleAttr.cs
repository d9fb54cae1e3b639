/// <summary>
/// One role's row of the "RoleConfig" config.
/// </summary>
public class RoleAttr
{
    public int roleId;
    public string halfBodySprite;
    /// <summary>
    /// Resources path of the role's model view.
    /// </summary>
    public string model;
    public int unlockPayConfigId;
    public int oneKeyUpgradePrice;
}
