/// <summary>
/// Subclasses DefaultDataSerializableFactory for BuffPropInfoData and adds no members of its own.
/// </summary>
public class BuffPropInfoFactory : DefaultDataSerializableFactory<BuffPropInfoData>
{
}
