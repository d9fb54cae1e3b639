/// <summary>
/// Subclasses DefaultDataSerializableFactory for PlebData and adds no members of its own.
/// </summary>
public class PlebDataFactory : DefaultDataSerializableFactory<PlebData>
{
}
