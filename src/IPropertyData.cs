/// <summary>
/// Returns the property value for a level, presumably within the item's min and max level.
/// </summary>
public interface IPropertyData
{ 
    /// <summary>
    /// 获取属性
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    int getPropertyDataByLevel(int level);
}
