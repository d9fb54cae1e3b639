/// <summary>
/// Subclasses DefaultDataSerializableFactory for TutorialShowData and adds no members of its own.
/// </summary>
public class TutorialShowFactory : DefaultDataSerializableFactory<TutorialShowData>
{
}
