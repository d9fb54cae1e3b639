/// <summary>
/// Tab side where left is the default zero and right is one.
/// </summary>
public enum TabType
{
    left,
    right
}
