/// <summary>
/// Subclasses DefaultDataSerializableFactory for BaseMovePathInfoData and adds no members of its
/// own.
/// </summary>
public class BaseMovePathInfoFactory : DefaultDataSerializableFactory<BaseMovePathInfoData>
{
}
