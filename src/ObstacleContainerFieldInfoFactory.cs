/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleContainerFieldInfoData and adds no members
/// of its own.
/// </summary>
public class ObstacleContainerFieldInfoFactory : DefaultDataSerializableFactory<ObstacleContainerFieldInfoData>
{
}
