/// <summary>
/// Subclasses DefaultDataSerializableFactory for EnemyContainerData and adds no members of its own.
/// </summary>
public class EnemyContainerFactory : DefaultDataSerializableFactory<EnemyContainerData>
{
}
