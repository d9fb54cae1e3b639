/// <summary>
/// One equipment's row of the "EquipConfig" config. Each equipment belongs to one role.
/// </summary>
public class EquipConfig
{
    public int equipId;
    public int roleId;
    /// <summary>
    /// Resources path of the equipment's model view.
    /// </summary>
    public string model;
    public int priceID;
    public int oneKeyPriceID;
    /// <summary>
    /// Damage added per equipment level.
    /// </summary>
    public int demageAddPerLevel;

    public int GetDemageAdd(int level)
    {
        return demageAddPerLevel * level;
    }
}
