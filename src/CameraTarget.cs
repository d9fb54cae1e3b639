using UnityEngine;

public class CameraTarget : MonoBehaviour {
	public Transform player;
	private float curY;
	public float damp = 5;
	public static float height = 11;
	private float heightMulti = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Frame-rate scaled easing toward the target height; if deltaTime times damp reaches 1 or
		// more, curY snaps straight to it.
		curY = Mathf.Lerp(curY, height * heightMulti, Time.deltaTime * damp);
		transform.localPosition = new Vector3(0, curY,15); 
	}
}
