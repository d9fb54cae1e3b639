/// <summary>
/// One turret weapon's row of the "WeaponConfig" config. The weapon is an item whose level is its
/// evolve level, up to maxEvoLevel; oneKeyEvoPayConfigId is the price of evolving it to the top at
/// once.
/// </summary>
public class WeaponConfig
{
    public int weaponId;
    public string model;
    public int maxEvoLevel;
    public int oneKeyEvoPayConfigId;
}
