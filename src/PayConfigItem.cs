/// <summary>
/// One row of the "PayConfig" config: the price of pay config id. The first price above 0 counts,
/// in the order coin, diamond, money (yuan). priceInLess is the amount of the currency bought with
/// money when the player has too little of it.
/// </summary>
public class PayConfigItem
{
    public int id;
    public int priceInCoin;
    public int priceInDiamond;
    public int priceInMoney;
    public int priceInLess;
}
