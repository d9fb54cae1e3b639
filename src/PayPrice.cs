/// <summary>
/// A price as the pay code uses it (PayTools.GetPrice): payNum of item itemId (coins or diamonds)
/// for a Currency price, payNum yuan for a Cash price. lessBuyNum is the amount of that currency
/// bought with money when the player has too little.
/// </summary>
public class PayPrice
{
    public int priceId;
    public PayType payType;
    public int itemId;
    public int payNum;
    public int lessBuyNum;
}
