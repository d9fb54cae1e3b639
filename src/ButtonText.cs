/// <summary>
/// Labels of the offer panel's buy button.
/// </summary>
public static class ButtonText
{
    public const string OneKeyUpgradeRole = "一键满级";
    public const string OneKeyUpgradeEquipMent = "装备一键满级";
    public const string OneKeyUpgradeWeapon = "一键进化";
}
