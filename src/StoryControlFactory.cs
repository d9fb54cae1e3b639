/// <summary>
/// Subclasses DefaultDataSerializableFactory for StoryControlData and adds no members of its own.
/// </summary>
public class StoryControlFactory : DefaultDataSerializableFactory<StoryControlData>
{
}
