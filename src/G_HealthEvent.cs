/// <summary>
/// Event that GameDataManager dispatches whenever the Health value is written.
/// </summary>
public class G_HealthEvent :GameEvent
{
	public const string Tag = "G_HealthEvent";
	public G_HealthEvent() : base(Tag)
	{
	}
}
