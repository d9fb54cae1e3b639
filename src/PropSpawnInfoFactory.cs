/// <summary>
/// Subclasses DefaultDataSerializableFactory for PropSpawnInfoData and adds no members of its own.
/// </summary>
public class PropSpawnInfoFactory : DefaultDataSerializableFactory<PropSpawnInfoData>
{
}
