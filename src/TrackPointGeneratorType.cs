/// <summary>
/// Track point generator kinds; None is zero, the default value, and Default is one.
/// </summary>
public enum TrackPointGeneratorType
{
    None = 0,
    Default,
}
