/// <summary>
/// Event that GameDataManager dispatches whenever the Task_Progress value is written.
/// </summary>
public class G_TaskProgressChangeEvent : GameEvent
{
	public const string Tag = "G_TaskProgressChangeEvent";
	public G_TaskProgressChangeEvent() :base(Tag)
	{
	}
}
