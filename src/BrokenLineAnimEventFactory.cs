/// <summary>
/// Subclasses DefaultDataSerializableFactory for BrokenLineAnimEventData and adds no members of its
/// own.
/// </summary>
public class BrokenLineAnimEventFactory : DefaultDataSerializableFactory<BrokenLineAnimEventData>
{
}
