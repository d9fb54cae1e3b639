/// <summary>
/// A role id (100 + role index) as the key of a role's properties; the code only casts to it.
/// </summary>
public enum RolePropertyID
{
}
