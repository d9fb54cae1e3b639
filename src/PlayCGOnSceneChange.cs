/*
 * Plays a camera cutscene the first time a collider enters this trigger. It pauses the game,
 * animates a separate camera and its look target, then in Update eases that camera onto the main
 * camera's position, rotation and field of view before resuming. OnEnable clears the one-shot
 * flag, so re-enabling the object lets the cutscene play again.
 */
using UnityEngine;
using System.Collections;

public class PlayCGOnSceneChange : MonoBehaviour {

    Camera cam;
	
	public Animation camera;
    public AnimationClip cameraAnim;

    public Animation cameraTarget;
    public AnimationClip cameraTargetAnim;

    LookAtTarget lookAtTarget;

    bool isTriggered = false;

    //和主相机过渡
    bool tweenCamera = false;
    float curFOV;

    Transform camTr;
    Transform mainCameraTr;
    float upTime = 0f;

    void OnEnable()
    {
        isTriggered = false;
        lookAtTarget = camera.gameObject.GetComponentInChildren<LookAtTarget>();
        cam = camera.gameObject.GetComponentInChildren<Camera>();
        cam.enabled = false;
    }

	void OnTriggerEnter(Collider col)
	{
        if (isTriggered) return;

        isTriggered = true;
		StartCoroutine(PlayCG());
    }

    IEnumerator PlayCG(){
        
        Master.SetState(GameState.Pause);
        
        PlayerControl.Instance.playerAnimCtrl.PlayEndofChangeScene();

        cam.enabled = true;
        
        camera.Play(cameraAnim.name);
        cameraTarget.Play(cameraTargetAnim.name);

        lookAtTarget.enabled = true;

        // Waits for the length of the camera clip before the hand-off begins.
        yield return new WaitForSeconds( camera[cameraAnim.name].length );

        lookAtTarget.enabled = false;

        StartTweenCamera();
    }

    void StartTweenCamera(){
        tweenCamera = true;
        camTr = cam.transform;
        mainCameraTr = Camera.mainCamera.transform;

        curFOV = CameraFollow.Instance.curAttribute.fov;

        upTime = 0f;
    }

    void Update(){
        if (tweenCamera){
            upTime += Time.deltaTime;

            // A fixed factor of deltaTime*5 closes about 8% of the gap per frame at 60 fps, so the
            // motion slows as it arrives.
            camTr.position = Vector3.Lerp(camTr.position, mainCameraTr.position, Time.deltaTime * 5f);
            camTr.rotation = Quaternion.Lerp(camTr.rotation, mainCameraTr.rotation, Time.deltaTime * 5f);
            cam.fov = Mathf.Lerp(cam.fov, curFOV, Time.deltaTime * 5f);

            // Ends within about 0.32 units of the main camera (the square root of 0.1) or after
            // five seconds, whichever comes first.
            if ((camTr.position - mainCameraTr.position).sqrMagnitude < 0.1f || upTime>5f){
                tweenCamera = false;
                cam.enabled = false;

                // Resumes with Running rather than any earlier state.
                Master.SetState(GameState.Running);
            }
        }
    }

    
}
