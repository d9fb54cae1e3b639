/// <summary>
/// Four implicitly numbered states; Normal is zero, the default value.
/// </summary>
public enum HunterState
{
    Normal,
    BackoutScreen,
    IntoScreen,
    Taunt,
}
