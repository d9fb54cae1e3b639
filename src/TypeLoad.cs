/// <summary>
/// 游戏加载任务添加类型，
/// Intelligent：智能加载-默认，只加载必须加载的
/// Manually：手动加载-加载全部请求
/// </summary>
public enum TypeLoad
{
    /// <summary>
    /// Intelligent is 0 and so the default.
    /// </summary>
    Intelligent,
    Manually
}
