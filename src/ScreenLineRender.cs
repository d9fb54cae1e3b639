/*
 * Trail effect tied to the main camera: startTrail parents it 3.3 units ahead of the camera and
 * enables its TrailRenderer, stopTrail hides the trail, and destroyThis removes both.
 */
using UnityEngine;

public class ScreenLineRender : MonoBehaviour {
	
	Transform mTrans ;
	TrailRenderer liner;
	Transform cameraTrans;
	bool isStart = false;
	public void startTrail()
	{
		mTrans = transform;
		cameraTrans = Camera.main ? Camera.main.transform : null;
		
		if(Camera.main) mTrans.parent = cameraTrans;
		mTrans.localPosition = new Vector3(0,0,3.3f);
		liner = gameObject.GetComponent<TrailRenderer>();
		liner.enabled = true;
		isStart = true;
	}

	public void stopTrail()
	{
		// Requires startTrail first, which fetches the renderer.
		liner.enabled = false;
	}
	

	public void destroyThis()
	{
		isStart = false;
		Destroy(liner);
		liner = null;
		Destroy(gameObject);
	}

	void Update () {	
		if(!isStart) return;

	}
}
