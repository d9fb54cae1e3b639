/*
 * Event payload, published under a fixed name string, carrying camera adjustments: an angle shift,
 * height and distance multipliers and a look height.
 */
using UnityEngine;

public class ChangeCameraAttriEvent : GameEvent {
	public const string Name = "CHANGE_CAMERA_ATTRI_EVT";
	public float shiftAngle;
	public Vector3 delta;
	public float heightMulti;
	public float distanceMulti;
	public float lookHeight;
	
	/// <summary>
	/// lookHeight is 0 when omitted; delta is not set here and stays Vector3.zero unless assigned
	/// later.
	/// </summary>
	public ChangeCameraAttriEvent (float shiftAngle, float heightMulti, float distanceMulti, float lookHeight = 0) : base(Name)
	{
		this.shiftAngle = shiftAngle;
		this.heightMulti = heightMulti;
		this.distanceMulti = distanceMulti;
		this.lookHeight = lookHeight;
	}
}
