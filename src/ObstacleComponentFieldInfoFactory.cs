/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleComponentFieldInfoData and adds no members
/// of its own.
/// </summary>
public class ObstacleComponentFieldInfoFactory : DefaultDataSerializableFactory<ObstacleComponentFieldInfoData>
{
}
