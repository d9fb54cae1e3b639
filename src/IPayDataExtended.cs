/// <summary>
/// A second unlock path kept separate from IPayData; it does not inherit IItemData, so it exposes
/// its own Item.
/// </summary>
public interface IPayDataExtended
{
    Item IitemExtended { get; }
    /// <summary>
    /// 解锁拓展消费项ID
    /// </summary>
    /// <returns></returns>
    int getPayConfigIDUnlockExtended();
    /// <summary>
    /// 判断物品是否已经被获取
    /// </summary>
    /// <returns></returns>
    bool isGetExtened();
    /// <summary>
    /// 获取拓展最小等级
    /// </summary>
    /// <returns></returns>
    int getMinLevelExtended();
}
