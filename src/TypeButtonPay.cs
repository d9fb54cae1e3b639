/// <summary>
/// 解锁按钮枚举
/// </summary>
public enum TypeButtonPay
{
    /// <summary>
    /// Values are implicit from 0, so inserting a member shifts every later number.
    /// </summary>
    None,
    Unlock,
    Upgrade,
    Reborn,
    QuickUpgrade,
    QuickReborn
}
