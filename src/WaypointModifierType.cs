/// <summary>
/// Waypoint modifier kinds; None is implicitly zero, so unset fields read as None, and CaveLighting
/// is one.
/// </summary>
public enum WaypointModifierType
{
    None,
    CaveLighting,
}
