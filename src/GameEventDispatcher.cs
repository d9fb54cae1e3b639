using UnityEngine;
using System.Collections.Generic;
public class GameEventDispatcher
{
	private static Dictionary<string,List<OnGameEvent>> events=new Dictionary<string, List<OnGameEvent>>();

	private static List<KeyValuePair<string,OnGameEvent>> cacheRemove = new List<KeyValuePair<string, OnGameEvent> > ();
	private static bool isDispatching=false;

	/// <summary>
	/// Removals asked for by handlers during this call are queued and applied only after every
	/// handler of the outermost dispatch has run (or one has thrown), so no list is shortened while
	/// it is being indexed.
	/// </summary>
	public static void dispatcherEvent(object sender,GameEvent evt)
	{
		if (evt == null)
			return;
		bool nested = isDispatching;
		isDispatching = true;
		try {
			if (events.ContainsKey (evt._TAG)) {
				List<OnGameEvent> list = events [evt._TAG];
				int count = list.Count;
				// Only listeners present when dispatch began are called; ones added by a handler wait
				// for the next dispatch.
				for (int i=0; i<count; i++) {
					if (i >= list.Count)
						break;
					OnGameEvent listener = list [i];
					if (listener != null)
						listener (sender, evt);
				}
			}
		} finally {
			if (!nested && cacheRemove.Count > 0) {
				foreach (var info in cacheRemove) {
					if (events.ContainsKey (info.Key))
						events [info.Key].Remove (info.Value);
				}
				cacheRemove.Clear ();
			}
			isDispatching = nested;
		}
	}
	/// <summary>
	/// 添加侦听器
	/// </summary>
	/// <param name="tag">Tag.该侦听器所要侦听的TAG</param>
	/// <param name="evt">Evt.侦听者</param>
	public static void addListener(string tag,OnGameEvent evt)
	{
		if (!events.ContainsKey (tag)) {
			events.Add (tag, new List<OnGameEvent> ());
		}
		// A listener is stored once per tag, so adding it again does nothing.
		if (!events [tag].Contains (evt)) {
			events [tag].Add (evt);
		}
	}
	/// <summary>
	/// 移除侦听器
	/// </summary>
	/// <param name="tag">Tag.要移除的侦听器所侦听的TAG</param>
	/// <param name="evt">Evt.要移除的侦听器</param>
	public static void removeListener(string tag,OnGameEvent evt)
	{
		// While dispatching, removal is queued and done when dispatcherEvent finishes.
		if (isDispatching) {
			cacheRemove.Add (new KeyValuePair<string, OnGameEvent> (tag, evt));
		} else {
			if (events.ContainsKey (tag)) {
				if (events [tag].Contains (evt))
					events [tag].Remove (evt);
			}
		}
	}
}
