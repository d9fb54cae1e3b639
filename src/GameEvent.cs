/// <summary>
/// Base for game events; _TAG holds the string that identifies the kind of event.
/// </summary>
public class GameEvent
{
	public string _TAG;
	public GameEvent(string tag)
	{
		_TAG = tag;
	}
}
