using System.IO;
using System.Xml.Serialization;

public static class LTool
{
	/// <summary>
	/// Reads XML text into a new T: the root element is T's XML name (e.g. ArrayOfItem for
	/// List&lt;Item&gt;), child elements are T's public field names. Malformed XML throws.
	/// </summary>
	public static bool OpenSerializedInfoByContent<T>(string content, out T value)
	{
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringReader reader = new StringReader(content))
		{
			value = (T)serializer.Deserialize(reader);
		}
		return value != null;
	}
}
