/// <summary>
/// Raised under "RolePropertyUpgradeEvent" with the property id when a role property is upgraded.
/// </summary>
public class UI_RolePropertyUpgradeEvent : GameEvent
{
    public const string Evt_Tag = "RolePropertyUpgradeEvent";

    public int propertyId;

    public UI_RolePropertyUpgradeEvent(int _propertyId) : base(Evt_Tag)
    {
        propertyId = _propertyId;
    }
}
