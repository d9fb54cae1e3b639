/// <summary>
/// Event for Last_Consume_Prop writes, where itemId carries the consumed item's id.
/// </summary>
public class G_ConsumeEvent : GameEvent
{
    public const string Tag = "G_ConsumeEvent";
    public int itemId;
    public G_ConsumeEvent(int consumeItemId) : base(Tag)
    {
        itemId = consumeItemId;
    }
}
