/// <summary>
/// Integer codes for push message kinds: buyRole through buyWeapon count 1–6, followed by explicit
/// 102, 7, 8.
/// </summary>
public enum PushMessageType
{
    none = 0,
    buyRole,
    upgradeRole,
    buyEquipment,
    upgradeEquipment,
    upgradeWeapon,
    buyWeapon,
    vipUpgrade = 102,
    buyPet = 7,
    upgradePet = 8
}
