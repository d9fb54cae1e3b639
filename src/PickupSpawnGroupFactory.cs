/// <summary>
/// Subclasses DefaultDataSerializableFactory for PickupSpawnGroupData and adds no members of its
/// own.
/// </summary>
public class PickupSpawnGroupFactory : DefaultDataSerializableFactory<PickupSpawnGroupData>
{
}
