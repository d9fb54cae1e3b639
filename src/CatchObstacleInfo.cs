/*
 * Holds local position, rotation and scale vectors, serializable so Unity can store them.
 */
using UnityEngine;

[System.Serializable]
public class CatchObstacleInfo
{
	public Vector3 localPosition;
	public Vector3 localRotation;
	public Vector3 localScale;
}
