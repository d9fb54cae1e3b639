/// <summary>
/// How a price is paid. Currency (also spelt Gold) is paid with coins or diamonds from the
/// inventory; Cash is paid with money through the billing SDK.
/// </summary>
public enum PayType
{
    Currency = 0,
    Gold = Currency,
    Cash = 1,
}
