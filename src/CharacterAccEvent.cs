/*
 * Event payload, published under a fixed name, carrying a character's acceleration flag, its
 * duration, a speed-up flag and the camera recorder involved.
 */
using UnityEngine;

public class CharacterAccEvent : GameEvent {
	public const string Name = "CHARACTER_ACC_EVT";
	public bool isAcc;
	public CharacterControl characterCtrl;
	public float accTime;
	public CameraParameterRecorder recorder;
	public bool speedUp;
	/// <summary>
	/// Each argument is stored as given, with no checks, so a null controller or recorder passes
	/// through.
	/// </summary>
	public CharacterAccEvent(bool isAcc, CharacterControl characterCtrl, float accTime, CameraParameterRecorder recorder, bool speedUp) : base(Name)
	{
		this.isAcc = isAcc;
		this.characterCtrl = characterCtrl;
		this.accTime = accTime;
		this.recorder = recorder;
		this.speedUp = speedUp;
	}
}
