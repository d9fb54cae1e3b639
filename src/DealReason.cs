/// <summary>
/// 交易原因枚举
/// </summary>
public enum DealReason {
    /// <summary>
    /// 解锁
    /// </summary>
    Unlock = 0,
    /// <summary>
    /// 升级
    /// </summary>
    Upgrade = 1,
    /// <summary>
    /// 快速升级
    /// </summary>
    QuickUpgrade = 2,
    /// <summary>
    /// 快速转生
    /// </summary>
    QuickReborn = 3,
    /// <summary>
    /// 其他
    /// </summary>
    Other = 4,
    /// <summary>
    /// Pairs with IPayDataExtended.getPayConfigIDUnlockExtended; keep the explicit number stable if
    /// values are stored or compared as ints.
    /// </summary>
    UnlockExtended = 5,
}
