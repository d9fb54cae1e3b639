using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The pets (items tagged "pet") from the "PetConfig" config, and pet foods from "PetFoodConfig"
/// when that config exists.
/// </summary>
public class PetManager
{
    private const string FILE_NAME = "PetConfig";
    private const string FOOD_FILE_NAME = "PetFoodConfig";
    private List<PetConfig> configs = new List<PetConfig>();
    private List<PetFood> foods = new List<PetFood>();
    private Dictionary<int, PetAttribute> attributes = new Dictionary<int, PetAttribute>();

    private static PetManager _instance;

    public static PetManager SharedPetManager()
    {
        if (_instance == null) {
            _instance = new PetManager();
            _instance.LoadConfig();
        }
        return _instance;
    }

    private PetManager() { }

    private void LoadConfig()
    {
        FileUtil.loadConfig(FILE_NAME, ref configs, OnCfgUpdateResult, false);
        FileUtil.loadConfig(FOOD_FILE_NAME, ref foods, OnCfgUpdateResult, false);
        attributes.Clear();
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        if (cfgName == FILE_NAME || cfgName == FOOD_FILE_NAME) {
            LoadConfig();
        }
    }

    public PetConfig GetPetConfig(int petId)
    {
        foreach (PetConfig config in configs) {
            if (config.petId == petId)
                return config;
        }
        return null;
    }

    /// <summary>
    /// The pet's attribute (the same object on every call), or null for a pet not in the config.
    /// </summary>
    public PetAttribute GetPetAttribute(int petId)
    {
        PetAttribute attribute;
        if (!attributes.TryGetValue(petId, out attribute)) {
            PetConfig config = GetPetConfig(petId);
            if (config == null)
                return null;
            attribute = new PetAttribute(config);
            attributes.Add(petId, attribute);
        }
        return attribute;
    }

    public PetFood GetPetFoodByItemId(int itemId)
    {
        foreach (PetFood food in foods) {
            if (food.m_ItemId == itemId)
                return food;
        }
        return null;
    }
}
