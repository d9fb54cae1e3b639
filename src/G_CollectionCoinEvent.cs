/// <summary>
/// Event that GameDataManager dispatches whenever the Coin_Collection value is written.
/// </summary>
public class G_CollectionCoinEvent : GameEvent
{
    public const string Tag = "G_CollectionCoinEvent";
    public G_CollectionCoinEvent() : base(Tag)
    {
    }
}
