/// <summary>
/// Two-value enum where None is 0 and is the default value.
/// </summary>
public enum RoadShoulderMeshGeneratorType
{
	None,
	Default
}
