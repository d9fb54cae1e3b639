using System.Collections.Generic;

/// <summary>
/// The prices by pay config id, from the "PayConfig" config (Resources/Config/PayConfig.xml).
/// </summary>
public static class PayConfigManager
{
    private const string FILE_NAME = "PayConfig";
    private static List<PayConfigItem> configs;

    private static void LoadConfig()
    {
        configs = new List<PayConfigItem>();
        FileUtil.loadConfig(FILE_NAME, ref configs, OnCfgUpdateResult, false);
    }

    private static void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName == FILE_NAME) {
            LoadConfig();
        }
    }

    /// <summary>
    /// The row of the id, or null when there is none.
    /// </summary>
    public static PayConfigItem getPayConfig(int id)
    {
        if (configs == null) {
            LoadConfig();
        }
        foreach (PayConfigItem config in configs) {
            if (config.id == id)
                return config;
        }
        return null;
    }
}
