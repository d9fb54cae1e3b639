/// <summary>
/// Role animation states with fixed integer values; None is zero, the default.
/// </summary>
public enum RoleAni
{
    None=0,
    Select=1,
    Idle=2,
    Upgrade=3,
}
