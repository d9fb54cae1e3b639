/// <summary>
/// Subclasses DefaultDataSerializableFactory for KeyframeAnimAttributeData and adds no members of
/// its own.
/// </summary>
public class KeyframeAnimAttributeFactory : DefaultDataSerializableFactory<KeyframeAnimAttributeData>
{
}
