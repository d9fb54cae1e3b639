/// <summary>
/// Subclasses DefaultDataSerializableFactory for EnemyControlData and adds no members of its own.
/// </summary>
public class EnemyControlFactory : DefaultDataSerializableFactory<EnemyControlData>
{
}
