/*
 * Holds serializable data for pet foods, buffs, evolution and egg opening, plus a lazily created
 * singleton that loads the pet and food configs and answers lookups by id. SharedPetManager builds
 * the instance on its first call and loads both configs. LoadConfig passes OnCfgUpdateResult to
 * FileUtil.loadConfig, and when that callback gets either config name, both lists reload and the
 * cached attributes are cleared. GetPetAttribute builds each pet's attribute from its PetConfig on
 * first request and keeps it until the next reload. FoodPack resolves its food through the
 * singleton, so its food is null for an unknown item id.
 */
using System.Collections.Generic;
using UnityEngine;

// 食物数据
[System.Serializable]
public class PetFood
{
    // id为ItemID-71
    /// <summary>
    /// m_FoodId is derived from m_ItemId, so with the default ItemId 71 the food id is 0, and item
    /// 72 gives food 1.
    /// </summary>
    public int m_FoodId { get { return m_ItemId - 71; } }
    public int m_Exp = 100;
    public string m_priceLess = "10_12";
    public string m_priceMore = "50_13";
    public int m_ItemId = 71;



}

// Buff Add 增加技能
[System.Serializable]
public class PetBuff
{
    public int m_Id = 0;
    public string m_Description = "金币获取增加";

    public float m_InitBonus = 0.05f;
    public float m_BonusIncrement = 0.005f;

};

[System.Serializable]
public class EvolveInfo
{
	public int level = 0;
	public int evolveLevel = 0;
	public string spriteName = "";
	public int payConfigItemId = 0;
	public int quickEvolvePayConfigId = 0;
}

// 宠物蛋配置

[System.Serializable]
public class OpenEggConfig
{
    public string roleEggPrice = "20_2000,21_10";
    public string roleEggItems = "20_100_25,101_1_25,102_1_25,103_1_25";
    public string petEggPrice = "20_2000,21_10";
    public string petEggItems = "21_10_25,101_1_25,102_1_25,103_1_25";
    public string evolveEggPrice = "20_2000,21_10";
    public string evolveEggItems = "21_10_25,101_1_25,102_1_25,103_1_25";
    public string weaponEggPrice = "20_2000,21_10";
    public string weaponEggItems = "21_10_25,101_1_25,102_1_25,103_1_25";
};
[System.Serializable]
public class OpenEggInfo
{
    public int configNormalId;
    public int configSuperId;
    public Item[] EggItems;
    public int[] EggRate;
};

public class FoodPack
{
    public PetFood mFood = null;
    public int mCount = 0;
    public FoodPack(int foodItemId, int count)
    {
        // The lookup uses the item id, not m_FoodId, and gives null when no loaded food has this
        // item id.
        mFood = PetManager.SharedPetManager().GetPetFoodByItemId(foodItemId);
        mCount = count;
    }
}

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
        // There is no locking around this check, so two threads calling it at once could each
        // create and load an instance.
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
        // This drops cached PetAttribute objects so that later calls rebuild them from the
        // reloaded configs, while objects callers already hold stay as they were.
        attributes.Clear();
    }

    private void OnCfgUpdateResult(string cfgName)
    {
        // Any other config name is ignored, so only updates to these two configs cause a reload.
        if (cfgName == FILE_NAME || cfgName == FOOD_FILE_NAME) {
            LoadConfig();
        }
    }

    public PetConfig GetPetConfig(int petId)
    {
        // This is a linear search in which the first entry with a matching petId wins if ids
        // repeat.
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
            // Unknown pets are not cached, so each request for one repeats the full search.
            if (config == null)
                return null;
            attribute = new PetAttribute(config);
            attributes.Add(petId, attribute);
        }
        return attribute;
    }

    public PetFood GetPetFoodByItemId(int itemId)
    {
        // The first food whose m_ItemId matches wins, and null comes back when none does.
        foreach (PetFood food in foods) {
            if (food.m_ItemId == itemId)
                return food;
        }
        return null;
    }
}
