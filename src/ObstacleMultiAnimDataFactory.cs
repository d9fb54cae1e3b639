/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleMultiAnimData and adds no members of its
/// own.
/// </summary>
public class ObstacleMultiAnimDataFactory : DefaultDataSerializableFactory<ObstacleMultiAnimData>
{
}
