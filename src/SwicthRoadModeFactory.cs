/// <summary>
/// Subclasses DefaultDataSerializableFactory for SwitchRoadModeData, although the class name is
/// spelled SwicthRoadModeFactory.
/// </summary>
public class SwicthRoadModeFactory : DefaultDataSerializableFactory<SwitchRoadModeData>
{
}
