/// <summary>
/// Subclasses DefaultDataSerializableFactory for ObstacleAnimClipData and adds no members of its
/// own.
/// </summary>
public class ObstacleAnimClipFactory : DefaultDataSerializableFactory<ObstacleAnimClipData>
{
}
