/// <summary>
/// Subclasses DefaultDataSerializableFactory for MonsterFieldInfoData and adds no members of its
/// own.
/// </summary>
public class MonsterFieldInfoFactory : DefaultDataSerializableFactory<MonsterFieldInfoData>
{
}
