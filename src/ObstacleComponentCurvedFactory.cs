/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleComponentCurvedVO and adds no members of
/// its own.
/// </summary>
public class ObstacleComponentCurvedFactory : DefaultDataSerializableFactory<ObstacleComponentCurvedVO>
{
}
