/*
 * Serializable record pairing a scene name with a speed and point transforms.
 */
using UnityEngine;

[System.Serializable]
public class ScenePoints
{
	public string SceneName;
	public float Speed;
	public Transform[] Points;
}
