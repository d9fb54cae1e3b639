using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Called with the name of a config file that was updated, so its owner can load it again.
/// </summary>
public delegate void OnConfigUpdate(string cfgName);

/// <summary>
/// Configs are XML (see LTool): the built-in copy is the TextAsset Resources/Config/&lt;name&gt;
/// (Resources/Config/&lt;name&gt;.xml in the project), the external (updated) copy is
/// &lt;persistentDataPath&gt;/Config/&lt;name&gt;.xml.
/// </summary>
public static class FileUtil
{
	const string CONFIG_DIR = "Config";

	/// <summary>
	/// Fills value from the external copy if there is one (unless builtIn), else from the built-in
	/// copy. Returns false, leaving value as it was, when neither exists. cb is for config
	/// updates, which this build has no source of; it is not kept.
	/// </summary>
	public static bool loadConfig<T>(string name, ref T value, OnConfigUpdate cb, bool builtIn)
	{
		string content = null;
		string externalPath = getExternalPath(name);
		if (!builtIn && File.Exists(externalPath))
		{
			content = File.ReadAllText(externalPath);
		}
		else
		{
			TextAsset asset = Resources.Load(CONFIG_DIR + "/" + name) as TextAsset;
			if (asset != null)
			{
				content = asset.text;
			}
		}

		if (content == null)
		{
			return false;
		}

		T loaded;
		if (!LTool.OpenSerializedInfoByContent<T>(content, out loaded))
		{
			return false;
		}
		value = loaded;
		return true;
	}

	/// <summary>
	/// Writes value as XML to the external copy, or (external false, an editor tool's use) to the
	/// built-in copy under Application.dataPath/Resources/Config.
	/// </summary>
	public static void writeConfigToFile<T>(string name, T value, bool external)
	{
		string path = external ? getExternalPath(name)
			: Path.Combine(Path.Combine(Path.Combine(Application.dataPath, "Resources"), CONFIG_DIR), name + ".xml");
		Directory.CreateDirectory(Path.GetDirectoryName(path));

		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StreamWriter writer = new StreamWriter(path))
		{
			serializer.Serialize(writer, value);
		}
	}

	static string getExternalPath(string name)
	{
		return Path.Combine(Path.Combine(Application.persistentDataPath, CONFIG_DIR), name + ".xml");
	}
}
