/// <summary>
/// Event dispatched when Game_Time_Remain is written; its tag lacks the G_ prefix.
/// </summary>
public class G_TimeRemainChangeEvent : GameEvent
{
    public const string Tag = "TimeRemainChangeEvent";

    public G_TimeRemainChangeEvent() : base(Tag)
    {
    }
}
