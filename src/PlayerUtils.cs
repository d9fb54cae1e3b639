using UnityEngine;

/// <summary>
/// PlayerPrefs wrapper. Every value is kept as text, so a value saved as an int reads back through
/// GetString too (UIGuessMainPanel saves its level as an int and reads it as a string), and a
/// number saved as text reads back through GetInt.
/// </summary>
public static class PlayerUtils
{
	public static void Save(string key, int value)
	{
		Save(key, value.ToString());
	}

	public static void Save(string key, string value)
	{
		PlayerPrefs.SetString(key, value);
		PlayerPrefs.Save();
	}

	public static int GetInt(string key)
	{
		return GetInt(key, 0);
	}

	/// <summary>
	/// A missing key, or text that is not a number, gives defaultValue.
	/// </summary>
	public static int GetInt(string key, int defaultValue)
	{
		int value;
		if (int.TryParse(PlayerPrefs.GetString(key, ""), out value))
		{
			return value;
		}
		return defaultValue;
	}

	public static string GetString(string key, string defaultValue)
	{
		return PlayerPrefs.GetString(key, defaultValue);
	}

	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}
}
