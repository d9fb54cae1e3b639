/// <summary>
/// Enum with two members numbered 0 and 1; default(BuildLoadType) is the first one.
/// </summary>
public enum BuildLoadType
{
	允许动态加载,
	仅允许静态加载
}
