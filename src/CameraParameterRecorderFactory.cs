/// <summary>
/// Subclasses DefaultDataSerializableFactory for CameraParameterRecorderData and adds no members of
/// its own.
/// </summary>
public class CameraParameterRecorderFactory : DefaultDataSerializableFactory<CameraParameterRecorderData>
{
}
