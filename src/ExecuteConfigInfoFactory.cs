/// <summary>
/// Subclasses DefaultDataSerializableFactory for ExecuteConfigInfoData and adds no members of its
/// own.
/// </summary>
public class ExecuteConfigInfoFactory : DefaultDataSerializableFactory<ExecuteConfigInfoData>
{
}
