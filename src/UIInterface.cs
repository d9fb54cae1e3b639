/*
 * Defines the contract that UI code uses to call into the game: scene and camera switches, role,
 * pet and mecha preview animations, loading, pausing and resuming a run, skills, props and coins.
 * Several methods, such as InitStartScene and the enter and exit methods near the end, take a
 * System.Action callback so that the caller can supply what runs next.
 */
using System.Security.Cryptography;
using UnityEngine;
public interface UIInterface
{
   float normalizedTime();       
   void MechUIExit(System.Action callback);
   void OnClickMechChange();    //机甲UI界面点击机甲变身按钮
   void OnclickRoleRandomAnim();
   void PlayerAnimWhenLevelUp(); 

   void BackToCoverUI();    //返回到封面动画 
   bool isFly();            //是否处于飞行状态     
   bool isChangeToMecha();  //是否处于变身动画中  


   //新UI摄像机
   //用在选人界面进入到备战界面，以及进入提升战力界面再回到选人界面
   void SelectSceneCameraChange(bool isState); 

   //备战UI返回时，会把选人界面放进去
   void ShowSelectScene(bool isShow, CameraType type=CameraType.主角);
   //进入车站小镇主界面时调用这个
   void SetSelectBGScene(bool isShow);

   //为了pet界面把GameCenter关掉
   bool isUISelect();

   //false时，是在dart，退出达特时调用这个
   void PlayRoleAni(RoleAni ani);

   //过场动画暂时不做
   void ChangeAnimatorControl();

   //创建达特时调用这个
   void CreatRole();

   //创建后调用这个,开始进入游戏过程
   void HidePlayerSth();


   void RealySetPlayerSkill();
   void StartTask();
   void EndTask();
   void StartLoadGame();
   void EndGame();


   bool isTutorial();

   void addPet();

   bool isDoubleCoin();
   void overCg();

   void createRoadAndRole(bool bl);
   

   void Resurrection();


   float getLoadAssetPercent();
   int getPlayerSingleRoundCurrencyWithoutEncode();
   void addCoin(int num);


   bool PauseGame();
   float getCurNum ();	
	void ReverseGameState();
	void SaveGameStateAndPause();
	bool IsGameRunState();
	void ResumeGame();
	//使用1元免死卡道具
	bool UseProp(TypeProp type,float duration);

   //选中和解锁独轮车机甲
   void PlayChoiceAnima(int petId);
// 播放选中角色动画
   void PlayRoleChoiceAnima(int aniId);

   void PlayNeedPetAni();

   bool GetIsAllToturialFinish();


   //游戏中退出
   void OnClickRetreat();

   /// <summary>
   /// 使用技能
   /// </summary>
   string CanUseSkill(SkillV2 skill);
   /// <summary>
   /// Returns a string, as CanUseSkill does, rather than a bool, and UsePetSkill below has the same
   /// shape for pet skills.
   /// </summary>
   string UseSkill(SkillV2 skill);
   string UsePetSkill(SkillV2 skill);

   bool isShoot(int levelType);

   bool isRun() ;            //是否处于跑动状态
   
   bool UsePlayerTurnBasedSkill(int skillID);
   /// <summary>
   /// Takes the same skill ID as UsePlayerTurnBasedSkill and reports as a bool whether that skill
   /// could be used.
   /// </summary>
   bool isCouldPlayerTurnBasedSkill(int skillID);
   void PreviewMechaInit(GameObject mecha,int roleID,int mechaId);
   /// <summary>
   /// Takes the same kind of GameObject that PreviewMechaInit receives, the mecha instance whose
   /// preview is closed.
   /// </summary>
   void PreviewMechaClose(GameObject mecha);

   void ShowSelectLevelUpEffect();

   void InitStartScene(System.Action callback);
   
   //选人界面入场
   void OnEnterSelectRoleUI(System.Action callback);

   //升级界面入场退场
   void OnEnterPlayerLevelUpUI();
   /// <summary>
   /// Exit counterpart of OnEnterPlayerLevelUpUI, and unlike the select-role and mecha enter
   /// methods, neither of these takes a callback.
   /// </summary>
   void OnExitPlayerLevelUpUI();

   //机甲界面入场
   void OnEnterMechaUI(int mechaId, System.Action callback);
   //机甲界面切换机甲
   void OnSwitchMecha(int mechaId);
   
   //角色行走动画
   /// <param name="isWalk">是否走路</param>
   /// <param name="callback">回调</param>
   void OnPlayerWalkEnter(bool isWalk, System.Action callback);
   /// <summary>
   /// 角色离场动画
   /// </summary>
   /// <param name="isLeft">是否左边离场</param>
   /// <param name="callback">回调</param>
   void OnPlayerWalkExit(bool isLeft, System.Action callback);
}
