/// <summary>
/// Role skills where FreeRevive and Shield take implicit values 1 and 2.
/// </summary>
public enum RoleSkill
{
    None = 0,
    FreeRevive ,
    Shield ,
}
