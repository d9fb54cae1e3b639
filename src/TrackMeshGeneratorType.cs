/// <summary>
/// Track mesh generator kinds; None is zero and Default through Water take 1 to 4.
/// </summary>
public enum TrackMeshGeneratorType
{
    None = 0,
    Default,
    Default3D,
    Empty,
    Water,
}
