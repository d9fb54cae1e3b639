/// <summary>
/// Subclasses DefaultDataSerializableFactory for ChangePointExMotionData and adds no members of its
/// own.
/// </summary>
public class ChangePointExMotionDataFactory : DefaultDataSerializableFactory<ChangePointExMotionData>
{
}
