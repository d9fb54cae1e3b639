/*
 * Single scene component that spawns a companion at a left anchor (pet model) or right anchor
 * (player prefab) and attaches NPCAutomAttackController. It then pauses the game and switches to
 * that side's camera until the controller calls ResetCamera. Controllers reach this object through
 * the static instance for the side cameras and petBullects. ShowSplitScreenEffect shows an
 * animated side viewport for each companion that is present.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NPCAutomManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last manager to wake is the one every controller uses.
    /// </summary>
    public static NPCAutomManager instance;

    public Transform LeftAutomPosition;

    public Transform RightAutomPosition;

    public GameObject bulletPrefab;

    public Camera LeftCamera;
    public Camera RightCamera;

    [HideInInspector]
    public GameObject LeftAutomObj = null;
    [HideInInspector]
    public GameObject RightAutomObj = null;

    public GameObject petBullects;
    /// <summary>
    /// Taken from Camera.main at spawn time and kept, because once it is disabled Camera.main no
    /// longer finds it, and ResetCamera needs it.
    /// </summary>
    Camera gameCamera;
    Camera uiCamera;

    /// <summary>
    /// The split camera sits 1.5 up and 3 in front of the anchor, turned 180 degrees to face the
    /// companion, with a slight downward pitch.
    /// </summary>
    Vector3 splitCamLocalPos = new Vector3(0f, 1.5f, 3f);
    Vector3 splitCamLocalRot = new Vector3(6f, -180f, 0f);
    private float LeftW;
    private float RightX;

    void Awake()
    {
        instance = this;
        uiCamera = UICamera.currentCamera;
    }

    // Use this for initialization
    void Start()
    {
        ClearLeftAutom();
        ClearRightAutom();

        LeftCamera.enabled = false;
        RightCamera.enabled = false;
    }

    public void ResetCamera()
    {
        LeftCamera.enabled = false;
        RightCamera.enabled = false;
        gameCamera.enabled = true;
        uiCamera.enabled = true;
    }

    void ClearRightAutom()
    {
        // Destroy is deferred to the end of the frame, so the child loop is not disturbed.
        foreach (Transform child in RightAutomPosition)
            Destroy(child.gameObject);

        RightAutomObj = null;
    }

    void ClearLeftAutom()
    {
        foreach (Transform child in LeftAutomPosition)
            Destroy(child.gameObject);

        LeftAutomObj = null;
    }

    // Update is called once per frame
    void Update()
    {

    }

    //创建自走
    public void CreateAutom(int pos, int id)
    {
        GameObject newAutom;
        // 0 means the left pet slot; every other value takes the right player branch.
        if (pos == 0)
        {
            ClearLeftAutom();

            //基础伤害不管攻击宠物还是许愿兽都是30,根据配置来走
            newAutom = PetModelManager.SharedPetModelManager().GetPetModel(id - 1, ModelType.BattlePetMode);
            newAutom.transform.parent = LeftAutomPosition;
            newAutom.transform.localPosition = new Vector3(0f, 0.3f, 0f);
            newAutom.transform.localScale = Vector3.one;
            newAutom.transform.localEulerAngles = Vector3.zero;

            var ctrl = newAutom.GetComponent<PetModelController>();
            var petAttack = newAutom.AddComponent<NPCAutomAttackController>();
            // AddComponent runs Awake at once but Start later, so these calls land before Start
            // reads them.
            petAttack.SetPos((NPCAutomPos)pos, id);
            petAttack.SetFireInfo(ctrl.fireInfo);

            gameCamera = Camera.main;

            // Saves the current state so the controller can restore it after the entrance.
            Master.SetPreState(Master.GameState);
            Master.SetState(GameState.Pause);

            gameCamera.enabled = false;
            LeftCamera.enabled = true;
            uiCamera.enabled = false;

            LeftAutomObj = newAutom;
        }
        else
        {
            ClearRightAutom();

            // For example, id 3 loads Players/Player_3.
            newAutom = GameObject.Instantiate(Resources.Load("Players/Player_" + id)) as GameObject;

            newAutom.transform.parent = RightAutomPosition;
            newAutom.transform.localPosition = Vector3.zero;
            newAutom.transform.localScale = Vector3.one;
            newAutom.transform.localEulerAngles = Vector3.zero;

            newAutom.AddComponent<NPCAutomAttackController>();
            // With no petId and no fire info, this companion fires only normal bullets.
            newAutom.GetComponent<NPCAutomAttackController>().SetPos((NPCAutomPos)pos);

            gameCamera = Camera.main;

            Master.SetPreState(Master.GameState);
            Master.SetState(GameState.Pause);

            gameCamera.enabled = false;
            RightCamera.enabled = true;
            uiCamera.enabled = false;

            RightAutomObj = newAutom;
        }

        Resources.UnloadUnusedAssets();
    }

    //------------------------相机切屏动画--------------------------
    //从主相机切换左右位置相机
    public void ShowSplitScreenEffect()
    {
        if (LeftAutomObj == null && RightAutomObj == null) return;

        // With both companions present the left view takes a third of the width; with one present
        // it takes half.
        if (LeftAutomObj != null && RightAutomObj != null)
        {
            LeftW = 0.33f;
            RightX = 0.66f;
        }
        else
        {
            LeftW = 0.5f;
            RightX = 0.50f;
        }

        if (LeftAutomObj != null)
            StartCoroutine("ShowLeftSplitCamera");

        if (RightAutomObj != null)
            StartCoroutine("ShowRightSplitCamera");
    }

    private IEnumerator ShowRightSplitCamera()
    {
        yield return null;
    }

    IEnumerator ShowLeftSplitCamera()
    {
        // Created under the companion's anchor so splitCamLocalPos and splitCamLocalRot are
        // measured from it.
        GameObject camObj = new GameObject();
        camObj.transform.parent = LeftAutomObj.transform.parent;
        camObj.transform.localPosition = splitCamLocalPos;
        camObj.transform.localScale = Vector3.one;

        LeftAutomObj.transform.localEulerAngles = Vector3.zero;
        LeftAutomObj.GetComponent<AnimatorControl>().playMissionSuccess(1);

        camObj.transform.localEulerAngles = splitCamLocalRot;
        camObj.AddComponent<Camera>();

        float rectHeight = 0;
        yield return null;
        // Height grows by the frame time on each pass, so the view opens in about a second; the
        // last pass can go slightly past 1.
        while (rectHeight <= 1)
        {
            rectHeight += Time.deltaTime;
            camObj.GetComponent<Camera>().rect = new Rect(0, 0, LeftW, rectHeight);
            yield return new WaitForSeconds(Time.deltaTime);
        }

        // The view stays for three seconds before the camera is destroyed.
        yield return new WaitForSeconds(3);

        Destroy(camObj);
    }
}
