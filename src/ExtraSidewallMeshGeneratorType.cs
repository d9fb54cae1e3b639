/// <summary>
/// Two-value enum; None is 0 and is also the default value.
/// </summary>
public enum ExtraSidewallMeshGeneratorType
{
	None,
	BigCave
}
