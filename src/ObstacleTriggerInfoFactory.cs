/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleTriggerInfoData and adds no members of its
/// own.
/// </summary>
public class ObstacleTriggerInfoFactory : DefaultDataSerializableFactory<ObstacleTriggerInfoData>
{
}
