using UnityEngine;

// 食物数据
[System.Serializable]
public class PetFood
{
    // id为ItemID-71
    public int m_FoodId { get { return m_ItemId - 71; } }
    /// <summary>
    /// m_FoodId is derived from m_ItemId, so with the default ItemId 71 the food id is 0, and item
    /// 72 gives food 1.
    /// </summary>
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

    /// <summary>
    /// The starting bonus is 0.05 and each step adds 0.005, so after 4 steps the bonus is 0.05 + 4
    /// × 0.005 = 0.07.
    /// </summary>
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
        // The food is looked up by item id and can stay null if the manager has no match, so
        // callers should check mFood.
        mFood = PetManager.SharedPetManager().GetPetFoodByItemId(foodItemId);
        mCount = count;
    }
}
