/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleComponentDebuffVO and adds no members of
/// its own.
/// </summary>
public class ObstacleComponentDebuffFactory : DefaultDataSerializableFactory<ObstacleComponentDebuffVO>
{
}
