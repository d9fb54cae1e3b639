/// <summary>
/// Sidewall mesh generator kinds; None is zero and Wall through Hill take 1 to 4.
/// </summary>
public enum SidewallMeshGeneratorType
{
    None = 0,
    Wall,
    Cave,
    Empty,
    Hill,
}
