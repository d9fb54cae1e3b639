using UnityEngine;
/// <summary>
/// 支付接口
/// </summary>
public interface IPayData : IItemData
{
    /// <summary>
    /// Called after a deal completes, with the reason and the level the item should now be at.
    /// </summary>
    void dealSuccess(DealReason reason,int toLevel);
    /// <summary>
    /// 解锁消费项ID
    /// </summary>
    /// <returns></returns>
    int getPayConfigIDUnlock();
    /// <summary>
    /// 升级消费项ID
    /// </summary>
    /// <returns></returns>
    int getPayConfigIDUpgradeByLevel(int level);
    /// <summary>
    /// 快速转生消费项ID
    /// </summary>
    /// <returns></returns>
    int getPayConfigIDQuickReborn();
    /// <summary>
    /// 快速升级消费项ID
    /// </summary>
    /// <returns></returns>
    int getPayConfigIDQuickUpgrade();
    /// <summary>
    /// 获取最大等级
    /// </summary>
    /// <returns></returns>
    int getMaxLevel();
    /// <summary>
    /// 获取最小等级
    /// </summary>
    /// <returns></returns>
    int getMinLevel();
    /// <summary>
    /// 判断物品是否已经被获取
    /// </summary>
    /// <returns></returns>
    bool isGet();

    /// <summary>
    /// 转生次数上限
    /// </summary>
    /// <returns></returns>
    int getRebornMaxCount();
    /// <summary>
    /// 达到转生条件后的等级偏移
    /// </summary>
    /// <returns></returns>
    int getMaxLevelOffset();

    //附加操作：判断在Type类型为升级且Condition为快速升级和快速转生时执行快速升级与快速转生（单一功能影响其它Type类型时需要使用该接口）
    bool isQuickUpgradeAndQuickReborn();


}
