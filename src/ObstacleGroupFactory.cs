/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleGroupData and adds no members of its own.
/// </summary>
public class ObstacleGroupFactory : DefaultDataSerializableFactory<ObstacleGroupData>
{
}
