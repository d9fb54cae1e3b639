/// <summary>
/// Which form of a pet's model is asked for.
/// </summary>
public enum ModelType
{
    Role_Model = 0,
}
