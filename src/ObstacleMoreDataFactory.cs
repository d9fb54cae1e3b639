/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleMoreData and adds no members of its own.
/// </summary>
public class ObstacleMoreDataFactory : DefaultDataSerializableFactory<ObstacleMoreData>
{
}
