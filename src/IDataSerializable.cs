/// <summary>
/// Contract for objects that serialize by handing a DataSerializer to Serialize.
/// </summary>
public interface IDataSerializable
{
	void Serialize(DataSerializer dataSerializer);
}
