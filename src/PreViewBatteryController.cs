/*
 * Weapon preview screen. PreViewWeapon shows the emitter at a given level and places the chosen
 * role's model at playerPos playing its attack animation. Update turns the emitter's yaw toward
 * the mouse while the left button is held, when the cursor is above the emitter on screen and the
 * emitter's preTime is at most 0.01.
 */
using UnityEngine;

public class PreViewBatteryController : MonoBehaviour {

    public static PreViewBatteryController instance;

    public BulletEmitter bulletEmitter;
	public GameObject model;
	public Transform playerPos;

	public Camera cam;

	private Vector3 crossPosition;
	private Vector3 shipPosInScreen;

    private Quaternion rotation;

    private Vector3 aimDir;
	// Use this for initialization
	void Awake () {
        instance = this;
	}

	void Start()
	{
		// The emitter's screen position is taken once, with depth set to zero. If the emitter or
		// camera moves later, the aim does not account for it.
		shipPosInScreen= cam.WorldToScreenPoint (bulletEmitter.gameObject.transform.position);
		shipPosInScreen.z = 0;
	}

	public void PreViewWeapon(int level,int roleId)
	{
        Debug.Log("显示"+level+"级炮台");
        bulletEmitter.PreViewWeapon(level);
        CreateHeroModel(roleId);
	}

	void CreateHeroModel(int roleId)
	{
        GameObject roleModel = RoleManager.instance.getRoleModel(roleId);

		roleModel.transform.parent = playerPos;
		roleModel.transform.localPosition = Vector3.zero;
		roleModel.transform.localScale = Vector3.one;
		//预览角色0基点已经旋转 所以不需要旋转
		roleModel.transform.localRotation=Quaternion.identity;
        // A UIAnimatorControl is added to the model, and the model is put into its attack pose.
        roleModel.AddComponent<UIAnimatorControl>().animator.SetTrigger("AttackOnDriver");
	
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButton(0) && bulletEmitter.preTime<=0.01f)
		{
			crossPosition=Input.mousePosition;

			// Aiming works only when the cursor is above the emitter, so the computed angle stays
			// between -90° and 90°.
			if(crossPosition.y>shipPosInScreen.y)
			{
               
				aimDir = crossPosition - shipPosInScreen;
				// Atan2(x, y) measures from screen up. An offset of (100, 100) gives 45° and
				// (-100, 100) gives -45°.
				bulletEmitter.gameObject.transform.localEulerAngles= new Vector3(0,Mathf.Atan2(aimDir.x,aimDir.y)*Mathf.Rad2Deg,0);
			}
		}
	}
}
