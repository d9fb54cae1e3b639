/// <summary>
/// Event that GameDataManager dispatches whenever the Kill_NPC value is written.
/// </summary>
public class G_KillNpcEvent : GameEvent
{
    public const string Tag = "G_KillNpcEvent";
    public G_KillNpcEvent() : base(Tag)
    {
    }
}
