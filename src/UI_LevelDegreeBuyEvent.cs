/*
 * Game event tagged with Evt_Tag that carries one level id.
 */
using UnityEngine;

public class UI_LevelDegreeBuyEvent : GameEvent {

	public const string Evt_Tag = "UI_LevelDegreeBuyEvent";

	public int levelId;

	public UI_LevelDegreeBuyEvent(int _levelID) : base(Evt_Tag)
	{
		levelId = _levelID;
	}
}
