/*
 * Serializable settings for loading one model: an item ID, a resource path, a description and a
 * cache count.
 */
using System;


/// <summary>
/// 模型加载配置信息
/// </summary>
[System.Serializable]
public class ModelConfig
{
    public int ItemID = 1200;
    public string modelName = "Drivers/Model/Driver_1";             // 资源路径
    public string decription;
    public int cachePoorNumber = 1;                                        // 缓存数量
}
