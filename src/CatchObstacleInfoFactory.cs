/// <summary>
/// Subclasses DefaultDataSerializableFactory for CatchObstacleInfoData and adds no members of its
/// own.
/// </summary>
public class CatchObstacleInfoFactory : DefaultDataSerializableFactory<CatchObstacleInfoData>
{
}
