/// <summary>
/// Handler type for GameEventDispatcher: called with the sender and the event.
/// </summary>
public delegate void OnGameEvent(object sender, GameEvent evt);
