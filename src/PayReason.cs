/// <summary>
/// Why the player means to pay, as the intent log (LogSender.SaveIntentPayInfo) records it.
/// </summary>
public enum PayReason
{
    PURCHASE_ACTION = 1,
    role_qiangHua,
    role_jinhua,
    tiaoguan,
    OneDollarPurchase,
}
