/// <summary>
/// Push categories with explicit values 1 through 14, marked serializable so the enum can be stored
/// as a field.
/// </summary>
[System.Serializable]
public enum PushTypes
{
    Random = 1,
    Role = 2,
    Skin = 3,
    Pet = 4,
    Rider = 5,
    RoleGift = 6,
    PetGift = 7,
    RiderGift = 8,
    Prop = 9,
    Equip = 10,
    Backpack = 11,
    Hat = 12,
    Ship = 13,
    Mech = 14,
}
