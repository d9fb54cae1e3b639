/// <summary>
/// Subclasses DefaultDataSerializableFactory for MonsterGeneratorInfoData;
/// MonsterGeneratorConfigInfoData names it in an attribute.
/// </summary>
public class MonsterGeneratorInfoFactory : DefaultDataSerializableFactory<MonsterGeneratorInfoData>
{
}
