/// <summary>
/// Subclasses DefaultDataSerializableFactory for ChangeCameraAttriInfoData and adds no members of
/// its own.
/// </summary>
public class ChangeCameraAttriInfoFactory : DefaultDataSerializableFactory<ChangeCameraAttriInfoData>
{
}
