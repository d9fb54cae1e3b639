/*
 * Plain data holder that pairs an integer obstacle id with a position and a quaternion rotation.
 */
using UnityEngine;

public class CalculateObstacleData
{
	public int obstalceID;

	public Vector3 position;

	public Quaternion rotation;
}
