/*
 * Serializable camera setting with an info string and float distance, height, look-at height and
 * shift angle.
 */
using System;

[Serializable]
public class CamareAttribute
{
	public string info;

	public float distance;

	public float height;

	public float lookAtHeight;

	public float shiftAngle;
}
