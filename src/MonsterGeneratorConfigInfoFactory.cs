/// <summary>
/// Subclasses DefaultDataSerializableFactory for MonsterGeneratorConfigInfoData and adds no members
/// of its own.
/// </summary>
public class MonsterGeneratorConfigInfoFactory : DefaultDataSerializableFactory<MonsterGeneratorConfigInfoData>
{
}
