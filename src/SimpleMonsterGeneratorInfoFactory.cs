/// <summary>
/// Subclasses DefaultDataSerializableFactory for SimpleMonsterGeneratorInfoData and adds no members
/// of its own.
/// </summary>
public class SimpleMonsterGeneratorInfoFactory : DefaultDataSerializableFactory<SimpleMonsterGeneratorInfoData>
{
}
