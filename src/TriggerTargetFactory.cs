/// <summary>
/// Subclasses DefaultDataSerializableFactory for TriggerTargetData and adds no members of its own.
/// </summary>
public class TriggerTargetFactory : DefaultDataSerializableFactory<TriggerTargetData>
{
}
