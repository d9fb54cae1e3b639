/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleMultiAnimTriggerData and adds no members
/// of its own.
/// </summary>
public class ObstacleMultiAnimTriggerDataFactory : DefaultDataSerializableFactory<ObstacleMultiAnimTriggerData>
{
}
