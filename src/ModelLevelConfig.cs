/*
 * Holds level cost and gain settings, loaded lazily from the "model_level_config" file by
 * getInstance and reloaded when an update for that name arrives.
 */
using System;

[Serializable]
public class ModelLevelConfig
{
    static public ModelLevelConfig instance;

	static private void Init()
	{
		FileUtil.loadConfig<ModelLevelConfig>("model_level_config", ref instance, OnCfgUpdateResult, false);
    }

	static private void OnCfgUpdateResult(string cfgName)
	{
		if ("model_level_config" == cfgName)
		{
			Init();
		}
	}

	static public ModelLevelConfig getInstance()
	{
		if (instance == null)
		{
			Init();
			// If loading left nothing, field defaults are used so callers never get null.
			if (instance == null)
			{
				instance = new ModelLevelConfig();
			}
		}
		return instance;
	}

	static public void CreateDefaultConfig()
	{
		ModelLevelConfig config = new ModelLevelConfig();
		FileUtil.writeConfigToFile<ModelLevelConfig>("model_level_config", config, false);
	}
	public int endLessPayConfigId = 30;
	public int physicPayConfigId = 29;
	public int physicAdd = 10;
}
