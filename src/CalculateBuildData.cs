/*
 * Plain data holder that pairs a build name with a position and a quaternion rotation.
 */
using UnityEngine;

public class CalculateBuildData
{
	public string buildName;

	public Vector3 position;

	public Quaternion rotation;
}
