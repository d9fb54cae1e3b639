/*
 * Event payload, published under a fixed name, describing a character bounce from startPos toward
 * target with horizontal speed, gravity, the character's controller and a camera recorder.
 */
using UnityEngine;

public class CharacterBounceEvent : GameEvent {
	public const string Name = "CHARACTER_BOUNCE_EVT";
	public Vector3 target;
	public Vector3 startPos;
	public float gravity;
	public float speedX;
	public CharacterControl playerControl;
	public CameraParameterRecorder recorder;
	/// <summary>
	/// speedX comes before gravity here, unlike the field order; each argument is stored without
	/// checks.
	/// </summary>
	public CharacterBounceEvent(Vector3 target, Vector3 startPos, float speedX, float gravity, CharacterControl playerControl, CameraParameterRecorder recorder) : base(Name)
	{
		this.target = target;
		this.startPos = startPos;
		this.speedX = speedX;
		this.gravity = gravity;
		this.playerControl = playerControl;
		this.recorder = recorder;
	}
}
