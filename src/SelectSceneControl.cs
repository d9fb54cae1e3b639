/*
 * Drives the select scene's camera and the player model through a frame-by-frame state machine.
 * Public entry methods set curState, capture the current camera pose as the start of a move and
 * zero curCameraMoveTime; LateUpdate then advances the matching lerp each frame through
 * UpdateRoleUI or UpdateMechaUI, chosen by the CameraType given to ShowSelectScene.
 * ShowSelectScene(true) must come first: it restores the camera pose captured in Awake and sets
 * isJustShow so the next LateUpdate does one-time setup. In the mecha path the player jumps onto
 * or off the mech along a parabola whose gravity and launch speed come from GetGravity, while
 * Update separately counts a per-role timer that fires one camera shake. Moves to the cover or
 * game scene end in white-screen callbacks that hand control to CoverScene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SelectSceneControl : MonoBehaviour 
{
    public GameObject selectScene;

    public GameObject selectCenter;

    public GameObject displayScreen;

    /// <summary>
    /// Its transform is cached in cameraTrans in Awake; every camera move in this class writes to
    /// that cached transform.
    /// </summary>
    public Camera camera;

    [DortanorInspectorLabel("返回主界面相机移动点")]
    public Transform backToCoverCameraPoint;

    /// <summary>
    /// Seconds to wait before the shake, one entry per role, indexed by
    /// GameDataManager.getCurrentRoleIndex(); that index must be in range here and in
    /// selectAnimKeyTime.
    /// </summary>
    [UniName("相机震动等待时间SHOCK TIME", false)]
    public float[] m_shakeTs;

    public SmoothShakeEffect smoothShake;

    /// <summary>
    /// Per-role time that the selected animation and opening effect are jumped to on a return to
    /// the role view. The same value is subtracted from the shake wait: a wait of 2.0 and a key
    /// time of 0.5 give a 1.5 s wait.
    /// </summary>
    public float[] selectAnimKeyTime;

    [DortanorInspectorLabel("主角升级特效")]
    public GameObject levelUpEffect;

    [DortanorInspectorLabel("主角升级特效延时时间")]
    public float levelUpEffectDelay;

    /// <summary>
    /// Local camera pose captured once in Awake; ShowSelectScene and the state 3 return both move
    /// the camera back to it.
    /// </summary>
    private Vector3 firstPosition;

    private Vector3 firstRoate;

    private Transform cameraTrans;

    private float curShakeTs = 0;

    /// <summary>
    /// Arms the shake timer in Update; it is cleared when the shake fires, so each arming gives one
    /// shake.
    /// </summary>
    private bool m_isShow = false;

    /// <summary>
    /// RoleCamera selects UpdateRoleUI. Any other value selects UpdateMechaUI, where MechaCamera
    /// uses the plain camera points and the other types use the prepare points.
    /// </summary>
    private CameraType type;

    private bool isSceneActive;

    /// <summary>
    /// One-shot flag set by ShowSelectScene(true); the next LateUpdate runs the setup branch and
    /// clears it.
    /// </summary>
    private bool isJustShow;

    /// <summary>
    /// Set just before OnBackEvent is invoked; the next ShowSelectScene shortens the shake wait
    /// with it, and UpdateRoleUI consumes and clears it.
    /// </summary>
    private bool backToRoleUI;

    private bool m_target;
    private bool m_lock;

    private string animatorTagStand = "Stand";

    /// <summary>
    /// Player pose on the mech: the landing point of the entry jump and the launch point of the
    /// return jump.
    /// </summary>
    private Vector3 targetPlayerPos;

    private Quaternion targetPlayerRot;

    /// <summary>
    /// Elapsed time of the current jump arc; it is clamped to totalTime so the end checks can
    /// compare for equality.
    /// </summary>
    private float curTime;

    private float totalTime;

    /// <summary>
    /// Negative vertical acceleration from GetGravity; startSpeed is the matching upward launch
    /// speed.
    /// </summary>
    private float gravity;

    private float startSpeed;

    /// <summary>
    /// Timer shared by every state. OnBack and OnPressed compare it exactly with
    /// carToMechaCameraMoveTime, which works because Mathf.Clamp returns the bound itself once a
    /// move ends.
    /// </summary>
    private float curCameraMoveTime;

    /// <summary>
    /// State saved by OnEnterTask; OnExitTask reads it and state 6 restores it when its reverse
    /// move reaches zero.
    /// </summary>
    private int preState;

    /// <summary>
    /// Mecha path: 0 entry jump, 1 person/mecha view, 2 car view, 3 return, 4 enter game, 5 task
    /// view, 6 leave task. Role path: 1 is the move back to the cover UI.
    /// </summary>
    private int curState;

    /// <summary>
    /// Guards the white-screen call so it is made once per move; BackToCoverUI and OnEnterGame
    /// reset it.
    /// </summary>
    private bool isWhiteScreen;

    /// <summary>
    /// Start pose of the current camera lerp. It is a world pose in every state except 3, where
    /// OnBack stores the local pose to match the local writes made there.
    /// </summary>
    private Vector3 startCameraPos;

    private Quaternion startCameraRot;

    /// <summary>
    /// Callback given to OnBack; it is invoked once when the return ends and then set to null.
    /// </summary>
    private CallBack_Void OnBackEvent;

    [DortanorInspectorLabel("主角初始点")]
    public Transform startPlayerPoint;

    /// <summary>
    /// For the entry jump, the arc peaks this far above the mech seat height, i.e. (target.y −
    /// start.y) + this value above the launch point.
    /// </summary>
    [DortanorInspectorLabel("主角上跳最大高度")]
    public float maxPlayerJumpHeight;

    [DortanorInspectorLabel("变身汽车相机位置")]
    public Transform carCameraPoint;

    [DortanorInspectorLabel("变身机甲相机位置")]
    public Transform mechaCameraPoint;

    [DortanorInspectorLabel("备战变身汽车相机位置")]
    public Transform prepareCarCameraPoint;

    [DortanorInspectorLabel("备战变身机甲相机位置")]
    public Transform prepareMechaCameraPoint;

    [DortanorInspectorLabel("主角结束点位置")]
    public Transform endPlayerPoint;

    [DortanorInspectorLabel("出场相机移动时间")]
    public float startCameraMoveTime;

    [DortanorInspectorLabel("返回主界面相机移动时间")]
    public float backToCoverCameraMoveTime = 0.5f;

    [DortanorInspectorLabel("返回主界面白屏出现时间")]
    public float whitScreenBackToCoverTime = 0.25f;

    [DortanorInspectorLabel("汽车变身机甲相机移动时间")]
    public float carToMechaCameraMoveTime;

    [DortanorInspectorLabel("相机结束移动时间")]
    public float endCameraMoveTime;

    [DortanorInspectorLabel("结束时机甲回收时间")]
    public float mechaRecycleTime;

    [DortanorInspectorLabel("进入任务相机移动位置")]
    public Transform enterTaskCameraPoint;

    [DortanorInspectorLabel("进入任务相机移动时间")]
    public float enterTaskCameraMoveTime = 0.5f;

    [DortanorInspectorLabel("影子渐变时间")]
    public float shadowFadeTime = 0.5f;

    [DortanorInspectorLabel("进入游戏相机移动位置")]
    public Transform enterGameCameraPoint;

    [DortanorInspectorLabel("进入游戏相机移动时间")]
    public float enterGameCameraMoveTime = 0.5f;

    [DortanorInspectorLabel("进入游戏白屏开始时间")]
    public float whiteScreenStartTime = 0.25f;

    /// <summary>
    /// Per-role fraction of the mech's opening clip length that the entry jump lasts; 0.5 on a 2 s
    /// clip gives a 1 s jump.
    /// </summary>
    public float[] startPlayerAnimKeyframes;

    /// <summary>
    /// Drives the shadow fade in states 5 and 6; fade = 1 − this / shadowFadeTime.
    /// </summary>
    private float curShadowFadeTime;

    static public  SelectSceneControl instance = null;

    /// <summary>
    /// Returns the static instance and, when it is null, falls back to the component on the object
    /// named "SelectScene", calling GameObject.Find up to twice; it stays null if that object is
    /// absent.
    /// </summary>
    public SelectSceneControl Insatance
    {
        get
        {
            if (instance == null)
            {
                if (GameObject.Find("SelectScene"))
                {
                    instance = GameObject.Find("SelectScene").GetComponent<SelectSceneControl>();
                }
            }
            return instance;
        }
    }


    /// <summary>
    /// Registers the singleton and captures the camera's starting local pose before hiding the
    /// scene. The capture must come first because ShowSelectScene(true) later restores it.
    /// </summary>
    void Awake ()
    {
        instance = this;
        cameraTrans = camera.transform;
        m_lock = true;
        firstPosition = cameraTrans.localPosition;
        firstRoate = cameraTrans.localEulerAngles;
        if (levelUpEffect)
            levelUpEffect.SetActive(false);
        // Leaves isSceneActive false, so LateUpdate does nothing until a caller shows the scene.
        ShowSelectScene(false, CameraType.RoleCamera);
    }

     /// <summary>
     /// Stops a pending PlayLevelUpEffect delay so that it cannot switch the effect on after the
     /// object is re-enabled.
     /// </summary>
     void OnEnable()
    {
        if (levelUpEffect)
            levelUpEffect.SetActive(false);
        StopAllCoroutines();
    }
    
    /// <summary>
    /// Toggles the background center object when it is set, and always toggles the pet display
    /// through GameControl.
    /// </summary>
    public void SetBGSceneVisiable(bool isShow)
    {
        if (selectCenter)
            selectCenter.SetActive(isShow);

        GameControl.instance.SetPetShow(isShow);
    }

    /// <summary>
    /// Shows or hides the scene. On show it resets the camera, sets curState to 0 and re-arms both
    /// the setup flag and the shake timer. Hiding only clears the flags and deactivates
    /// selectScene.
    /// </summary>
    public  void ShowSelectScene(bool isShow, CameraType type = CameraType.RoleCamera)
    {
        m_isShow = isShow;
        this.type = type;
        if (selectScene)
            selectScene.SetActive(isShow);
        isSceneActive = isShow;
        if (isShow)
        {
            cameraTrans.localPosition = firstPosition;
            cameraTrans.localRotation = Quaternion.Euler(firstRoate);
            // CameraFollow's camera is turned off here, and nothing in this class turns it back
            // on.
            CameraFollow.Instance.cam.enabled = false;
            isJustShow = true;
            m_ts = 0F;
            curState = 0;
            // After a return from the mecha view the animation starts at its key time, so the wait
            // is shortened by that key time: 2.0 − 0.5 = 1.5 s.
            curShakeTs = backToRoleUI ? m_shakeTs[GameDataManager.getCurrentRoleIndex()] - selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()] : m_shakeTs[GameDataManager.getCurrentRoleIndex()];
            PlayerControl.Instance.characterModelCtrl.ShowPoliceLightEffect(false);
        }
    }

   

    /// <summary>
    /// Stops and restarts the coroutine by name, so repeated calls restart the delay instead of
    /// stacking effects.
    /// </summary>
    public void ShowLevelUpEffect()
    {
        StopCoroutine("PlayLevelUpEffect");
        StartCoroutine("PlayLevelUpEffect");
    }

    /// <summary>
    /// Hides the effect, waits levelUpEffectDelay seconds, then shows it; nothing happens when no
    /// effect is assigned.
    /// </summary>
    IEnumerator PlayLevelUpEffect()
    {
        if (levelUpEffect)
        {
            levelUpEffect.SetActive(false);
            yield return new WaitForSeconds(levelUpEffectDelay);
            levelUpEffect.SetActive(true);
        }
    }

    public void CameraTransition(bool isState)
    {
        m_lock = false;
        m_target= isState;
    }

    private float m_ts = 0F;
    /// <summary>
    /// Counts m_ts only while a shake is armed in role mode; when it reaches curShakeTs it plays
    /// the skip sound and one shake, then disarms.
    /// </summary>
    void Update()
    {
        if (m_isShow && type == CameraType.RoleCamera)
        {
            m_ts += Time.deltaTime;
            if (m_ts >= curShakeTs)
            {
                m_ts = 0;
                m_isShow = false;
                if (MusicManager.instance != null)
                    MusicManager.instance.PlaySkipSound();
                smoothShake.ShowEffect(1);
            }
        }
    }

    /// <summary>
    /// Stops any running shake and re-arms the full per-role wait in role mode. A negative role
    /// index disarms the timer instead of indexing the array.
    /// </summary>
    public void ResetShakeCamera()
    {
        smoothShake.StopEffect();
        if (GameDataManager.getCurrentRoleIndex() >= 0)
        {
            m_ts = 0F;
            curShakeTs = m_shakeTs[GameDataManager.getCurrentRoleIndex()];
            m_isShow = true;
            type = CameraType.RoleCamera;
        }
        else
        {
            m_isShow = false;
        }
    }
   

    /// <summary>
    /// Replays the selected animation jumped to the role's key time and shortens the shake wait to
    /// match. It does not set m_isShow, so Update counts that wait only if a shake is already
    /// armed.
    /// </summary>
    public void DoCameraEffect()
    {
        m_ts = 0;
        curShakeTs = m_shakeTs[GameDataManager.getCurrentRoleIndex()] - selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()];
        PlayerControl.Instance.characterModelCtrl.aniControl.Play("NoWeapon_Selected", 0);
        PlayerControl.Instance.characterModelCtrl.aniControl.UpdateAnimator(0);
        PlayerControl.Instance.characterModelCtrl.PlayUIOpenningEffect(true, selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()]);
        PlayerControl.Instance.characterModelCtrl.aniControl.UpdateAnimator(selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()]);
        UIMain.instance.SetTime(selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()]);
        PlayerControl.Instance.characterModelCtrl.ShowPoliceLightEffect(false);
    }

    /// <summary>
    /// Starts the role-view move toward backToCoverCameraPoint from the camera's current world
    /// pose; UpdateRoleUI advances it while type is RoleCamera.
    /// </summary>
    public void BackToCoverUI()
    {
        curState = 1;
        curCameraMoveTime = 0;
        isWhiteScreen = false;
        startCameraPos = cameraTrans.position;
        startCameraRot = cameraTrans.rotation;
    }

    /// <summary>
    /// Runs after animation so the camera and player poses written here override those of the
    /// current frame.
    /// </summary>
    void LateUpdate()
    {
        if(isSceneActive)
        {
            if(type == CameraType.RoleCamera)
            {
                UpdateRoleUI();
            }
            else
            {
                UpdateMechaUI();
            }
            // The police light is shown only while the character's base-layer state carries the
            // "Stand" tag.
            PlayerControl.Instance.characterModelCtrl.ShowPoliceLightEffect(PlayerControl.Instance.characterModelCtrl.aniControl.animator.GetCurrentAnimatorStateInfo(0).IsTag(animatorTagStand));
        }
    }

    /// <summary>
    /// The first frame after a show activates the model and plays the selected animation. Later
    /// frames only advance the state 1 move.
    /// </summary>
    private void UpdateRoleUI()
    {
        if(isJustShow)
        {
            isJustShow = false;
            PlayerControl.Instance.characterModelCtrl.gameObject.SetActive(true);
            PlayerControl.Instance.characterModelCtrl.aniControl.Play("NoWeapon_Selected");
            PlayerControl.Instance.characterModelCtrl.aniControl.UpdateAnimator(0);
            // A return from the mecha view resumes the animation, the opening effect and the UI
            // timer at the role's key time instead of at 0.
            if (backToRoleUI)
            {
                backToRoleUI = false;
                PlayerControl.Instance.characterModelCtrl.PlayUIOpenningEffect(true, selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()]);
                PlayerControl.Instance.characterModelCtrl.aniControl.UpdateAnimator(selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()]);
                UIMain.instance.SetTime(selectAnimKeyTime[GameDataManager.getCurrentRoleIndex()]);
            }
            else
                PlayerControl.Instance.characterModelCtrl.PlayUIOpenningEffect(true, 0f);
        }
        else
        if(curState == 1)
        {
            // Clamping ends the lerp exactly at the target pose, after which this branch stops
            // running.
            if(curCameraMoveTime < backToCoverCameraMoveTime)
            {
                curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, backToCoverCameraMoveTime);
                cameraTrans.position = Vector3.Lerp(startCameraPos, backToCoverCameraPoint.position, curCameraMoveTime / backToCoverCameraMoveTime);
                cameraTrans.rotation = Quaternion.Lerp(startCameraRot, backToCoverCameraPoint.rotation, curCameraMoveTime / backToCoverCameraMoveTime);
                // isWhiteScreen keeps the white screen to one call per move. The check sits inside
                // the move branch, so whitScreenBackToCoverTime must not exceed
                // backToCoverCameraMoveTime, or BackCoverScene is never called.
                if (!isWhiteScreen && curCameraMoveTime >= whitScreenBackToCoverTime)
                {
                    isWhiteScreen = true;
                    // The second argument is the time left in the move: 0.5 − 0.25 = 0.25 s with
                    // the defaults.
                    WhiteScreenUI.Show(BackCoverScene, backToCoverCameraMoveTime - whitScreenBackToCoverTime);
                }
            }
        }
    }

    /// <summary>
    /// White-screen callback: starts the cover scene and hides this one, which also clears
    /// isSceneActive.
    /// </summary>
    private void BackCoverScene()
    {
        CoverScene.instance.StartCoverScene();
        ShowSelectScene(false);
    }

    /// <summary>
    /// Mecha-path updater. The setup frame computes the jump onto the mech; later frames advance
    /// whichever state curState selects.
    /// </summary>
    private void UpdateMechaUI()
    {
        if(isJustShow)
        {
            isJustShow = false;
            // Sampling the clip at its end poses the mech, so m_transformParent gives where the
            // player must land.
            PlayAnim("CarOpenning", 1f);
            targetPlayerPos = PlayerControl.Instance.shipsContrl.m_mechControl.m_transformParent.position;
            targetPlayerRot = PlayerControl.Instance.shipsContrl.m_mechControl.m_transformParent.rotation;
            // The jump lasts the role's fraction of the mech clip length that is playing after the
            // sample above.
            totalTime = PlayerControl.Instance.shipsContrl.m_mechControl.m_animator.GetCurrentAnimatorStateInfo(0).length * startPlayerAnimKeyframes[GameDataManager.getCurrentRoleIndex()];
            float height = targetPlayerPos.y - startPlayerPoint.position.y;
            // GetGravity gets the landing height and the apex height, both above the launch point,
            // so the arc ends exactly at the seat height.
            gravity = GetGravity(height, height + maxPlayerJumpHeight, totalTime);
            startSpeed = Mathf.Sqrt(-2f * gravity * (height + maxPlayerJumpHeight));
            curTime = 0;
            curCameraMoveTime = 0;
            startCameraPos = cameraTrans.position;
            startCameraRot = cameraTrans.rotation;
            // The arc formula overwrites pos.y, so only x, z and the rotation come from the lerp.
            targetPlayerPos.y = startPlayerPoint.position.y;
            PlayerControl.Instance.characterModelCtrl.transform.position = startPlayerPoint.position;
            PlayerControl.Instance.characterModelCtrl.transform.rotation = startPlayerPoint.rotation;
            // After the end pose has been read, both animators restart from the beginning.
            PlayAnim("CarOpenning", 0);
            PlayerControl.Instance.characterModelCtrl.PlayUIOpenningEffect(false, 0f);
            PlayerControl.Instance.shipsContrl.SetMechaUIShadowPos(GameDataManager.getCurrentRoleIndex());
        }
        else
        {
            // Entry: the camera move and the jump run in parallel, but only the end of the jump
            // moves the state on.
            if (curState == 0)
            {
                if(curCameraMoveTime < startCameraMoveTime)
                {
                    curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, startCameraMoveTime);
                    if (type == CameraType.MechaCamera)
                    {
                        cameraTrans.position = Vector3.Lerp(startCameraPos, mechaCameraPoint.position, curCameraMoveTime / startCameraMoveTime);
                        cameraTrans.rotation = Quaternion.Lerp(startCameraRot, mechaCameraPoint.rotation, curCameraMoveTime / startCameraMoveTime);
                    }
                    else
                    {
                        cameraTrans.position = Vector3.Lerp(startCameraPos, prepareMechaCameraPoint.position, curCameraMoveTime / startCameraMoveTime);
                        cameraTrans.rotation = Quaternion.Lerp(startCameraRot, prepareMechaCameraPoint.rotation, curCameraMoveTime / startCameraMoveTime);
                    }
                }
                if(curTime < totalTime)
                {
                    curTime = Mathf.Clamp(curTime + Time.deltaTime, 0, totalTime);
                    Vector3 pos = Vector3.Lerp(startPlayerPoint.position, targetPlayerPos, curTime / totalTime);
                    // y = start + v0·t + ½·g·t². With the GetGravity values this equals the seat
                    // height at t = totalTime.
                    pos.y = startPlayerPoint.position.y + startSpeed * curTime + 0.5f * gravity * curTime * curTime;
                    PlayerControl.Instance.characterModelCtrl.transform.position = pos;
                    PlayerControl.Instance.characterModelCtrl.transform.rotation = Quaternion.Lerp(startPlayerPoint.rotation, targetPlayerRot, curTime / totalTime);
                    // At landing the mech model is initialised and state 1 starts a new camera
                    // move from wherever the camera is now.
                    if(curTime == totalTime)
                    {
                        PlayerControl.Instance.shipsContrl.m_mechControl.InitGameModel();
                        curState = 1;
                        startCameraPos = cameraTrans.position;
                        startCameraRot = cameraTrans.rotation;
                        curCameraMoveTime = 0;
                    }
                }
            }
            else
            if(curState == 1)
            {
                if(curCameraMoveTime < carToMechaCameraMoveTime)
                {
                    curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, carToMechaCameraMoveTime);
                    if (type == CameraType.MechaCamera)
                    {
                        cameraTrans.position = Vector3.Lerp(startCameraPos, mechaCameraPoint.position, curCameraMoveTime / carToMechaCameraMoveTime);
                        cameraTrans.rotation = Quaternion.Lerp(startCameraRot, mechaCameraPoint.rotation, curCameraMoveTime / carToMechaCameraMoveTime);
                    }
                    else
                    {
                        cameraTrans.position = Vector3.Lerp(startCameraPos, prepareMechaCameraPoint.position, curCameraMoveTime / carToMechaCameraMoveTime);
                        cameraTrans.rotation = Quaternion.Lerp(startCameraRot, prepareMechaCameraPoint.rotation, curCameraMoveTime / carToMechaCameraMoveTime);
                    }
                }
            }
            else
            if(curState == 2)
            {
                if(curCameraMoveTime < carToMechaCameraMoveTime)
                {
                    curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, carToMechaCameraMoveTime);
                    if (type == CameraType.MechaCamera)
                    {
                        cameraTrans.position = Vector3.Lerp(startCameraPos, carCameraPoint.position, curCameraMoveTime / carToMechaCameraMoveTime);
                        cameraTrans.rotation = Quaternion.Lerp(startCameraRot, carCameraPoint.rotation, curCameraMoveTime / carToMechaCameraMoveTime);
                    }
                    else
                    {
                        cameraTrans.position = Vector3.Lerp(startCameraPos, prepareCarCameraPoint.position, curCameraMoveTime / carToMechaCameraMoveTime);
                        cameraTrans.rotation = Quaternion.Lerp(startCameraRot, prepareCarCameraPoint.rotation, curCameraMoveTime / carToMechaCameraMoveTime);
                    }
                }
            }
            else
            if(curState == 3)
            {
                // Fallback return when there is no end point or end time: the camera and a jump
                // back to startPlayerPoint run in parallel, in local camera space.
                if(endPlayerPoint == null || endCameraMoveTime <= 0)
                {
                    // The timer runs 0.1 s past startCameraMoveTime while the ratio passes 1;
                    // Unity's Lerp clamps it, so the camera holds the final pose. With 0.5 the
                    // pose is reached at 0.5 and completion waits until 0.6.
                    if(curCameraMoveTime < startCameraMoveTime + 0.1f)
                    {
                        curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, startCameraMoveTime + 0.1f);
                        cameraTrans.localPosition = Vector3.Lerp(startCameraPos, firstPosition, curCameraMoveTime / startCameraMoveTime);
                        cameraTrans.localRotation = Quaternion.Lerp(startCameraRot, Quaternion.Euler(firstRoate), curCameraMoveTime / startCameraMoveTime);
                    }
                    if(curTime < totalTime)
                    {
                        curTime = Mathf.Clamp(curTime + Time.deltaTime, 0, totalTime);
                        Vector3 pos = Vector3.Lerp(targetPlayerPos, startPlayerPoint.position, curTime / totalTime);
                        pos.y = targetPlayerPos.y + startSpeed * curTime + 0.5f * gravity * curTime * curTime;
                        PlayerControl.Instance.characterModelCtrl.transform.position = pos;
                        PlayerControl.Instance.characterModelCtrl.transform.rotation = Quaternion.Lerp(targetPlayerRot, startPlayerPoint.rotation, curTime / totalTime);
                    }
                    // This block runs on every frame after both timers finish. Only the callback
                    // is limited to once by the null reset; ResetMechaUIShadowPos is called each
                    // time.
                    if(curCameraMoveTime == (startCameraMoveTime + 0.1f) && curTime == totalTime)
                    {
                        if (OnBackEvent != null)
                        {
                            backToRoleUI = true;
                            OnBackEvent();
                            OnBackEvent = null;
                        }
                        PlayerControl.Instance.shipsContrl.ResetMechaUIShadowPos();
                    }
                }
                else
                {
                    // The player moves in a straight line from the seat to endPlayerPoint while
                    // the camera returns. Completion sits inside the move branch, so it runs once.
                    if(curCameraMoveTime < endCameraMoveTime)
                    {
                        curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, endCameraMoveTime);
                        cameraTrans.localPosition = Vector3.Lerp(startCameraPos, firstPosition, curCameraMoveTime / endCameraMoveTime);
                        cameraTrans.localRotation = Quaternion.Lerp(startCameraRot, Quaternion.Euler(firstRoate), curCameraMoveTime / endCameraMoveTime);
                        PlayerControl.Instance.characterModelCtrl.transform.position = Vector3.Lerp(targetPlayerPos, endPlayerPoint.position, curCameraMoveTime / endCameraMoveTime);
                        PlayerControl.Instance.characterModelCtrl.transform.rotation = Quaternion.Lerp(targetPlayerRot, endPlayerPoint.rotation, curCameraMoveTime / endCameraMoveTime);
                        if (curCameraMoveTime == endCameraMoveTime)
                        {
                            if (OnBackEvent != null)
                            {
                                backToRoleUI = true;
                                OnBackEvent();
                                OnBackEvent = null;
                            }
                            PlayerControl.Instance.shipsContrl.ResetMechaUIShadowPos();
                        }
                    }
                }
                // Once the shared timer reaches mechaRecycleTime, DestoryMech is called on this
                // and every later frame of state 3.
                if (curCameraMoveTime >= mechaRecycleTime)
                {
                    PlayerControl.Instance.shipsContrl.DestoryMech();
                }
            }
            else
            if(curState == 4)
            {
                // Enter-game move; as in the role return, the white screen starts partway and its
                // callback EnterCoverScene takes over.
                if(curCameraMoveTime < enterGameCameraMoveTime)
                {
                    curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, enterGameCameraMoveTime);
                    cameraTrans.position = Vector3.Lerp(startCameraPos, enterGameCameraPoint.position, curCameraMoveTime / enterGameCameraMoveTime);
                    cameraTrans.rotation = Quaternion.Lerp(startCameraRot, enterGameCameraPoint.rotation, curCameraMoveTime / enterGameCameraMoveTime);
                    if (!isWhiteScreen && curCameraMoveTime >= whiteScreenStartTime)
                    {
                        isWhiteScreen = true;
                        WhiteScreenUI.Show(EnterCoverScene, enterGameCameraMoveTime - whiteScreenStartTime);
                    }
                }
            }
            else
            if(curState == 5)
            {
                // Task view: the camera moves to the task point while the mech shadow fades from 1
                // toward 0; at 0.25 of 0.5 s the fade is 0.5.
                if(curCameraMoveTime < enterTaskCameraMoveTime)
                {
                    curCameraMoveTime = Mathf.Clamp(curCameraMoveTime + Time.deltaTime, 0, enterTaskCameraMoveTime);
                    cameraTrans.position = Vector3.Lerp(startCameraPos, enterTaskCameraPoint.position, curCameraMoveTime / enterTaskCameraMoveTime);
                    cameraTrans.rotation = Quaternion.Lerp(startCameraRot, enterTaskCameraPoint.rotation, curCameraMoveTime / enterTaskCameraMoveTime);
                }
                if(curShadowFadeTime < shadowFadeTime)
                {
                    curShadowFadeTime = Mathf.Clamp(curShadowFadeTime + Time.deltaTime, 0, shadowFadeTime);
                    PlayerControl.Instance.shipsContrl.UpdateShadowFade(1 - curShadowFadeTime / shadowFadeTime);
                } 
            }
            else
            if(curState == 6)
            {
                // Leaving the task runs both timers backward, so the lerp ends at startCameraPos,
                // which OnExitTask sets to the mecha or car point.
                if(curCameraMoveTime > 0)
                {
                    curCameraMoveTime = Mathf.Clamp(curCameraMoveTime - Time.deltaTime, 0, enterTaskCameraMoveTime);
                    cameraTrans.position = Vector3.Lerp(startCameraPos, enterTaskCameraPoint.position, curCameraMoveTime / enterTaskCameraMoveTime);
                    cameraTrans.rotation = Quaternion.Lerp(startCameraRot, enterTaskCameraPoint.rotation, curCameraMoveTime / enterTaskCameraMoveTime);
                    if(curCameraMoveTime <= 0)
                    {
                        // The restored state starts with curCameraMoveTime at 0, so its own move
                        // runs again before OnPressed or OnBack accept input.
                        curState = preState;
                    }
                }
                if(curShadowFadeTime > 0)
                {
                    curShadowFadeTime = Mathf.Clamp(curShadowFadeTime - Time.deltaTime, 0, shadowFadeTime);
                    PlayerControl.Instance.shipsContrl.UpdateShadowFade(1 - curShadowFadeTime / shadowFadeTime);
                }
            }
        }
    }

    /// <summary>
    /// White-screen callback for entering the game. It removes the mech, activates the cover scenes
    /// and registers EnterCutScene, then parents the player to the start plane's "player" child
    /// with an identity local transform.
    /// </summary>
    private void EnterCoverScene()
    {
        PlayerControl.Instance.shipsContrl.EndMecha();
        PlayerControl.Instance.shipsContrl.DestoryMech();
        PlayerControl.Instance.shipsContrl.ResetMechaUIShadowPos();
        CoverScene.instance.scenes.SetActive(true);
         CoverScene.instance.OnEnterGameScene(EnterCutScene);
        GameHelper.SetLayer(PlayerControl.Instance.characterModelCtrl.gameObject, LayerMask.NameToLayer("Openning"));
        PlayerControl.Instance.characterModelCtrl.transform.parent = CoverScene.instance.startPlaneAnim.transform.Find("player");
        PlayerControl.Instance.characterModelCtrl.transform.localPosition = Vector3.zero;
        PlayerControl.Instance.characterModelCtrl.transform.localRotation = Quaternion.identity;
        PlayerControl.Instance.characterModelCtrl.transform.localScale = Vector3.one;
        PlayerControl.Instance.characterModelCtrl.aniControl.Play("飞行");
        PlayerControl.Instance.characterModelCtrl.ShowPoliceLightEffect(false);
        // Hiding goes through the static instance rather than this, clearing isSceneActive so
        // LateUpdate stops driving the camera.
        instance.ShowSelectScene(false);
    }

    /// <summary>
    /// Moves the player onto the cut plane's "player" child in the same way as EnterCoverScene does
    /// for the start plane.
    /// </summary>
    private void EnterCutScene()
    {
        PlayerControl.Instance.characterModelCtrl.transform.parent = CoverScene.instance.cutPlaneAnim.transform.Find("player");
        GameHelper.SetLayer(PlayerControl.Instance.characterModelCtrl.gameObject, LayerMask.NameToLayer("Openning"));
        PlayerControl.Instance.characterModelCtrl.transform.localPosition = Vector3.zero;
        PlayerControl.Instance.characterModelCtrl.transform.localRotation = Quaternion.identity;
        PlayerControl.Instance.characterModelCtrl.transform.localScale = Vector3.one;
        PlayerControl.Instance.characterModelCtrl.aniControl.Play("飞行");
        PlayerControl.Instance.characterModelCtrl.ShowPoliceLightEffect(false);
    }

    /// <summary>
    /// Starts the return from state 1 or 2, but only once the current camera move has finished. It
    /// stores the callback and computes a jump from the player's current pose back to
    /// startPlayerPoint.
    /// </summary>
    public void OnBack(CallBack_Void callback)
    {
        if(curState == 1 || curState == 2)
        {
            if(curCameraMoveTime == carToMechaCameraMoveTime)
            {
                curState = 3;
                curTime = 0;
                curCameraMoveTime = 0;
                OnBackEvent = callback;
                // Local pose, because state 3 lerps localPosition and localRotation toward the
                // pose captured in Awake.
                startCameraPos = cameraTrans.localPosition;
                startCameraRot = cameraTrans.localRotation;
                PlayerControl.Instance.characterModelCtrl.aniControl.Play("CarOpenning");
                PlayerControl.Instance.characterModelCtrl.aniControl.UpdateAnimator(0);
                // Unlike the entry jump, the return lasts the full length of the character's
                // CarOpenning clip.
                totalTime = PlayerControl.Instance.characterModelCtrl.aniControl.animator.GetCurrentAnimatorStateInfo(0).length;
                targetPlayerPos = PlayerControl.Instance.characterModelCtrl.transform.position;
                targetPlayerRot = PlayerControl.Instance.characterModelCtrl.transform.rotation;
                // The landing height relative to the launch point. The arc peaks at
                // maxPlayerJumpHeight − height above the launch point and lands at
                // startPlayerPoint's height.
                float height = startPlayerPoint.position.y - targetPlayerPos.y;
                gravity = GetGravity(height, maxPlayerJumpHeight - height, totalTime);
                startSpeed = Mathf.Sqrt(-2f * gravity * (maxPlayerJumpHeight - height));
                // The player is re-parented before state 3 writes world positions to it.
                PlayerControl.Instance.characterModelCtrl.transform.parent = PlayerControl.Instance.shipsContrl.PlayerContainer.transform;
            }
        }
    }

    /// <summary>
    /// Toggles between the person/mecha view (1) and the car view (2) once the current camera move
    /// has finished.
    /// </summary>
    public void OnPressed()
    {
        if(curState == 1 || curState == 2)
        {
            if(curCameraMoveTime == carToMechaCameraMoveTime)
            {
                // 3 − 1 = 2 and 3 − 2 = 1; CarToPerson is played when the result is 1 and
                // PersonToCar when it is 2.
                curState = 3 - curState;
                curCameraMoveTime = 0;
                startCameraPos = cameraTrans.position;
                startCameraRot = cameraTrans.rotation;
                if (curState == 1)
                    PlayAnim("CarToPerson");
                else
                    PlayAnim("PersonToCar");
            }
        }
    }

    /// <summary>
    /// In role mode, switches between the plane and person idle states; any other animator state is
    /// left alone.
    /// </summary>
    public void OnRolePressed()
    {
        if (type == CameraType.RoleCamera)
        {
            if (PlayerControl.Instance.characterModelCtrl.aniControl.animator.GetCurrentAnimatorStateInfo(0).IsName("飞机待机"))
            {
                PlayerControl.Instance.characterModelCtrl.aniControl.Play("飞机变人");
            }
            else
            if (PlayerControl.Instance.characterModelCtrl.aniControl.animator.GetCurrentAnimatorStateInfo(0).IsName("NoWeapon_Stand"))
            {
                PlayerControl.Instance.characterModelCtrl.aniControl.Play("人变飞机");
            }
        }
    }

    /// <summary>
    /// Saves the current state so that OnExitTask and state 6 can come back to it.
    /// </summary>
    public void OnEnterTask()
    {
        preState = curState;
        curState = 5;
        curCameraMoveTime = 0;
        curShadowFadeTime = 0;
        startCameraPos = cameraTrans.position;
        startCameraRot = cameraTrans.rotation;
        SpawnManager.Instance.SetAssignmentActive(true);
        SpawnManager.Instance.SetTaskProgressActive(true);
    }

    /// <summary>
    /// Chooses the camera pose and idle clip that state 6 rewinds to. A task entered during the
    /// entry jump resumes as state 1 with the mech initialised.
    /// </summary>
    public void OnExitTask()
    {
        if(preState == 0 || preState == 1)
        {
            if(preState == 0)
            {
                preState = 1;
                PlayerControl.Instance.shipsContrl.m_mechControl.InitGameModel();
            }
            startCameraPos = mechaCameraPoint.position;
            startCameraRot = mechaCameraPoint.rotation;
            PlayAnim("PersonStand");
        }
        else
        if (preState == 2)
        {
            startCameraPos = carCameraPoint.position;
            startCameraRot = carCameraPoint.rotation;
            PlayAnim("CarStand");
        }
        // Set for every preState; for other values startCameraPos keeps the pose taken by
        // OnEnterTask.
        curState = 6;
        SpawnManager.Instance.SetAssignmentActive(false) ;
        SpawnManager.Instance.SetTaskProgressActive(false);
    }

    public void OnExitGame()
    {
        SpawnManager.Instance.SetTaskProgressActive(false);
    }

    /// <summary>
    /// Starts the enter-game move from the current camera pose and re-arms the white-screen guard.
    /// </summary>
    public void OnEnterGame()
    {
        curState = 4;
        isWhiteScreen = false;
        curCameraMoveTime = 0;
        startCameraPos = cameraTrans.position;
        startCameraRot = cameraTrans.rotation;
        SpawnManager.Instance.SetAssignmentActive(false);
        SpawnManager.Instance.SetTaskProgressActive(true);
    }

    /// <summary>
    /// Plays the same clip at the same normalized time on the character and on the mech, then
    /// evaluates both with zero delta, so poses read right after the call already match.
    /// </summary>
    private void PlayAnim(string animName, float normalizedTime = 0)
    {
        PlayerControl.Instance.characterModelCtrl.aniControl.Play(animName, normalizedTime);
        PlayerControl.Instance.characterModelCtrl.aniControl.UpdateAnimator(0);
        PlayerControl.Instance.shipsContrl.m_mechControl.m_animator.Play(animName, 0, normalizedTime);
        PlayerControl.Instance.shipsContrl.m_mechControl.m_animator.Update(0);
    }

    /// <summary>
    /// Solves for the gravity of an arc that peaks maxHeight above launch and lands at height after
    /// totalTime. Using v0² = −2g·maxHeight and height = v0·T + ½gT² gives (T²/4)g² + (2·maxHeight
    /// − height)g + (height/T)² = 0. totalTime must be positive.
    /// </summary>
    private float GetGravity(float height, float maxHeight, float totalTime)
    {
        float a = totalTime * totalTime / 4;
        float b = 2 * maxHeight - height;
        float c = Mathf.Pow(height / totalTime, 2);
        float delt = b * b - 4 * a * c;
        // The more negative root is taken. Example: height 0, maxHeight 1, T 1 gives a 0.25, b 2,
        // c 0, so g = −8 and v0 = 4; the arc peaks at 1 when t = 0.5 and returns to 0 at t = 1.
        return (-b - Mathf.Sqrt(delt)) / (2 * a);
    }
}
