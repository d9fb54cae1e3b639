/// <summary>
/// Subclasses DefaultDataSerializableFactory for PlebDataPickupVO and adds no members of its own.
/// </summary>
public class PlebDataPickupVOFactory : DefaultDataSerializableFactory<PlebDataPickupVO>
{
}
