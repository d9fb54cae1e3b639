/// <summary>
/// Event that GameDataManager dispatches whenever the Game_Status value is written.
/// </summary>
public class G_GameStatusEvent :GameEvent
{
	public const string Tag = "G_GameStatusEvent";
	public G_GameStatusEvent() : base(Tag)
	{

	}
}
