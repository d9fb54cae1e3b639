/// <summary>
/// 当边来完成后的代理
/// </summary>
public delegate void OnAssetLoaded();
