/// <summary>
/// Item kinds, role, pet or mecha, numbered from one.
/// </summary>
public enum ItemType
{
    Role =1,
    Pet=2,
    Mecha=3,
}
