/*
 * Orders two Transforms by name; any other argument type throws on the cast.
 */
using System;
using System.Collections;
using UnityEngine;

public class GameObjectNameComparer: IComparer {
	int IComparer.Compare (object a, object b) {
		return((Transform)a).name.CompareTo(((Transform)b).name);
	}
}
