using UnityEngine;

/// <summary>
/// Card of one role property in an offer: its name, what its upgrades added and the next upgrade's
/// price.
/// </summary>
public class RolePropertyPrefab : MonoBehaviour
{
    public int propertyId;
    public UILabel nameLabel;
    public UILabel valueLabel;
    public UILabel priceLabel;
    public UISprite priceIcon;

    public void Init(int roleId, int _propertyId, PayPos pos)
    {
        propertyId = _propertyId;
        RolePropertyConfig config = RolePropertyManager.instance.GetRoleProperty(roleId);
        RoleProperty property = config.GetRoleProperty(propertyId);
        Item price = property.GetPriceItem();
        nameLabel.text = property.name;
        valueLabel.text = "+" + config.GetPropertyAdd(propertyId);
        priceLabel.text = price.Count.ToString();
        priceIcon.spriteName = price.spriteName;
    }
}
