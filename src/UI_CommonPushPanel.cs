/*
 * Shows one pushed offer. It builds a preview model for the push type, fills in the price, button
 * label and description, and starts the matching purchase or upgrade when the button is clicked.
 * Init supplies the pay position used by every purchase and log call. pushMessage must be set
 * before ShowPushItemUI, which clears old models, builds the new one and then refreshes price and
 * labels in that order. Awake registers five game-event listeners and OnDestroy removes them.
 * While the object is active, those events rebuild the view or hide the buy button after items
 * change.
 */
using UnityEngine;
using Spine;
public class UI_CommonPushPanel : MonoBehaviour
{
	/// <summary>
	/// Read from the current role when the view is built; role property prices and UpgradeMaxResult
	/// use it.
	/// </summary>
	int roleId;
	/// <summary>
	/// Copied from pushMessage.itemIdOrDegree, which for a level-degree push holds a degree rather
	/// than an item ID.
	/// </summary>
	int pushItemId;
	Item pushItem;
	public PushMessage pushMessage;
	public Transform rolePos, cardPos, weaponPos,petPos,spritePetPos,roleWeaponPos;
	GameObject pushModel;
	WeaponDriver weaponDriver;
	RolePropertyPrefab propertyPrefab;
	PushCardUI cardModel;
	PetAnimsCtrl petAni;
	SkeletonAnimation skeAni;
	//文字描述
	public UILabel PushDesLabel;
	public PriceItem pushPrce;
	/// <summary>
	/// Written by RefreshPrice and read by OnPushBuyClick, so a click before the first refresh uses
	/// a stale or zero ID.
	/// </summary>
	int pushPriceId;
	public UILabel priceNum;
	public UISprite priceIcon;
	public UILabel btnLabel;
	public GameObject upgradeRoleTipLabel;

	/// <summary>
	/// Points at the most recently awoken panel.
	/// </summary>
	public static UI_CommonPushPanel instance;
	/// <summary>
	/// 获取/買
	/// </summary>
	public GameObject buyButton;
	public GameObject weaponQuality;
	public UISprite nowQuality, nextQuality;
	public UILabel upgradeEquipLabel;
	GameObject propertyUpgradeEffect;
	/// <summary>
	/// Passed to every purchase, upgrade and log call.
	/// </summary>
	PayPos mPagePos;
	public TweenPosition buyTP;
	public void Init(PayPos pos)
	{
		mPagePos =	pos;
	}
	//当下按钮上下出现的时候刷新
	public void ShowPushItemUI()
	{
		// Removes the previous preview before building a new one, so switching push types does not
		// stack models; propertyRoleModel exists only after a roleProperty push.
		if(pushModel!=null)
		Destroy(pushModel);
		if(propertyRoleModel!=null)
		Destroy(propertyRoleModel);
		// With no message the old models are still cleared, which leaves the panel empty.
		if (pushMessage == null)
			return;
		pushItemId = pushMessage.itemIdOrDegree;
		roleId = GameDataManager.getCurrentRoleId();
		pushItem = ItemManager.instance.GetItem(pushItemId);
		// Push types not listed create no model, though price and labels are still refreshed.
		switch (pushMessage.pushType) {
		case PushType.buyRole:
		case PushType.upgradeRole:
			CreateRoleModel();
			break;
		case PushType.buyEquipment:
		case PushType.upgradeEquipment:
			CreateEquipModel();
			break;
		case PushType.upgradeWeapon:
			CreateWeaponModel();
			break;
		case PushType.buyPet:
		case PushType.upgradePet:
			CreatePetModel();
			break;
		case PushType.levelDgeree:
		case PushType.vipUpgrade:
			CreateCardModel();
			break;
		case PushType.roleProperty://属性刷新
			CreateRolePropertyModel();
			break;
		case PushType.buyRoleWeapon:
		case PushType.upgradeRoleWeapon://角色武器进化
			CreateRoleWeaponModel();
			break;
		}

		// RefreshPrice stores the price ID that the buy click later uses.
		RefreshPrice();
		RefreshBtnAndLabel();
	}
 
	void RefreshBtnAndLabel()
	{

		// Resets every optional widget first, so state left over from an earlier push type is
		// hidden again before the cases below turn on what they need.
		buyButton.SetActive(true);
		upgradeRoleTipLabel.SetActive(false);
		PushDesLabel.text = pushMessage.positionDes;
		upgradeEquipLabel.gameObject.SetActive(false);
		weaponQuality.SetActive(false);
		// Replays the button's tween from its start on each refresh.
		buyTP.ResetToBeginning();
		buyTP.PlayForward();

		if( GameDataManager.getCurrentChannel()== GameChannel.MMPay )
			buyButton.transform.localScale = new Vector3( 0.8f,0.8f,0.8f );
		
		switch (pushMessage.pushType) {
		case PushType.buyRole:
		case PushType.buyEquipment:
		case PushType.levelDgeree:
			btnLabel.text = "领取";
			break;
		case PushType.upgradeRole:
			// Upgrade pushes hide the buy button once the item is at its maximum, so there is
			// nothing left to buy.
			if (pushItem.Level < RoleManager.instance.GetRoleMaxLevel()) {
				upgradeRoleTipLabel.SetActive(true);
				btnLabel.text = ButtonText.OneKeyUpgradeRole;
			}
			else
				buyButton.SetActive(false);
			break;
		case PushType.upgradeEquipment:
			if (pushItem.Level < EquipmentManager.instance.EquipMaxLeve) {
				upgradeEquipLabel.gameObject.SetActive(true);
				upgradeEquipLabel.text = "威力+" + EquipmentManager.instance.GetEquipConfig(pushItemId).GetDemageAdd(pushItem.Level);
				btnLabel.text = ButtonText.OneKeyUpgradeEquipMent;
			}
			else
				buyButton.SetActive(false);
			break;
		case PushType.upgradeWeapon:
			if (!UIWeaponManager.instance.IsCurWeaponMaxEvoLevel() ){
				weaponQuality.SetActive(true);
				// Shows the current and next quality: a weapon at Level 2 shows the sprites for
				// index 1 and index 2.
				nowQuality.spriteName = UIWeaponManager.instance.GetQualitySprite(pushItem.Level - 1);
				nextQuality.spriteName = UIWeaponManager.instance.GetQualitySprite(pushItem.Level);
				btnLabel.text = ButtonText.OneKeyUpgradeWeapon;
			}
			else
				buyButton.SetActive(false);
			break;
		case PushType.buyPet:
			btnLabel.text = "领取";
			// Shown only while the pet is not owned, that is, while its count is 0 or less.
			buyButton.SetActive(ItemManager.instance.GetItem(pushItemId).Count <= 0);
			break;
		case PushType.upgradePet:
			PetAttribute petAtt = PetManager.SharedPetManager().GetPetAttribute(pushItemId);
			if (petAtt.m_EvoLevel >= petAtt.GetMaxEvoLevel()) {
				buyButton.SetActive(false);
			}
			else {
				btnLabel.text = "宠物一键进化";
			}
			break;
		case PushType.vipUpgrade:
			btnLabel.text = "领取";
			break;
		case PushType.roleProperty://属性升级
			btnLabel.text = "升级属性";
			break;
		case PushType.buyRoleWeapon:
			btnLabel.text = "领取";
			buyButton.SetActive(ItemManager.instance.GetItem(pushItemId).Count <= 0);
			break;
		case PushType.upgradeRoleWeapon://进化武器
			if (RoleWeaponManager.instance.CurWeaponCanEvo(pushItemId)) {
				weaponQuality.SetActive(true);
				// Levels below 6 show one sprite pair and levels 6 and up show the other.
				if (pushItem.Level< 6) {
					nowQuality.spriteName = "pt_bji";
					nextQuality.spriteName = "pt_aji";
				}
				else {
					nowQuality.spriteName = "pt_aji";
					nextQuality.spriteName = "pt_sji";
				}
				btnLabel.text = "进化武器";
			}
			else {
				buyButton.SetActive(false);
			}
			break;
		}
		
		// Runs last so that it can overwrite the label and description chosen above.
		validateUI();
	}

	void validateUI(){
		// Changes the texts only when ShowValidateUI is true and a price config exists. A cash
		// price turns the label into the amount followed by a purchase word and describes what is
		// being bought; any other pay type gets a plain purchase label and keeps the description.
		bool showValidate=ModelLevelUIController.ModelLevelImpl.ShowValidateUI();
		int priceID=GetPriceID();
		PayPrice price=null;
		// Skips the lookup for the -1 that roleProperty returns and the 0 that unlisted types
		// return.
		if(priceID>0)
       	price=PayTools.GetPrice(priceID);
		if(showValidate){
			if(price != null)
			{
				btnLabel.text=(price.payType==PayType.Cash)?(price.payNum+"元购买"):"购买";
				//價格是RMB時，顯示購買什麼東西
	
				if(price.payType == PayType.Cash)
				{

					switch (pushMessage.pushType) {
					case PushType.buyRole:
					case PushType.buyEquipment:
					case PushType.levelDgeree:
						PushDesLabel.text="购买"+ItemManager.instance.GetItem(pushItemId).name;
						break;
					case PushType.upgradeRole:
						PushDesLabel.text="人物一键满级";
						break;
					case PushType.upgradeEquipment:
						PushDesLabel.text="装备一键满级";
						break;
					case PushType.upgradeWeapon:
						PushDesLabel.text="一键进化炮台";
						break;
					case PushType.buyPet:
						PushDesLabel.text="购买"+ItemManager.instance.GetItem(pushItemId).name;
						break;
					case PushType.upgradePet:
						PushDesLabel.text="宠物一键进化";
						break;
					case PushType.vipUpgrade:
						int vipLevel = VipManager.instance.getVipLevel();
						string vipTier = "";
						// Tier text comes from the VIP level: 0 or below gives the first tier, 1
						// the second, and 2 or more the third.
						if(vipLevel <= 0)
						{
							vipTier = "黄金";
						}
						else if(vipLevel == 1)
						{
							vipTier = "白金";
						}
						else
						{
							vipTier = "钻石";
						}
						PushDesLabel.text=vipTier+ItemManager.instance.GetItem(pushItemId).name;
						break;
					case PushType.roleProperty://属性升级
						PushDesLabel.text="升级人物";
						break;
					case PushType.buyRoleWeapon:
						PushDesLabel.text="购买"+ItemManager.instance.GetItem(pushItemId).name;
						break;
					case PushType.upgradeRoleWeapon://进化武器
						PushDesLabel.text="武器一键进化";
						break;
					}
				}
			}
		}
	}

	public void RefreshPrice()
	{
		pushPriceId = GetPriceID();
		//对于升级关卡来说几乎是不会有价格的，但是需要知道项目ID
		if (pushMessage.pushType == PushType.levelDgeree ||pushMessage.pushType==PushType.vipUpgrade ) {
			pushPrce.gameObject.SetActive(false);
			
		}
		else
		{
			pushPrce.gameObject.SetActive(true);
		}
		
		// Any ID above -1 uses a pay config. Only roleProperty returns -1, and its cost is shown
		// as an in-game item amount and icon from the current role's property config.
		if (pushPriceId > -1) {
			PayPrice priceconfig = PayTools.GetPrice(pushPriceId);
			pushPrce.Refresh(priceconfig);
		} else {
			Item priceItem = RolePropertyManager.instance.GetRoleProperty(roleId).GetRoleProperty(pushItemId).GetPriceItem();
			int mCount=RolePropertyManager.instance.GetRoleProperty(roleId).GetRoleProperty(pushItemId).upgradeCount;
			
			priceNum.text = priceItem.Count.ToString();
			priceIcon.gameObject.SetActive(true);
			priceIcon.spriteName = priceItem.spriteName;
		}
	}

	//宠物翻牌后开始下载模型
	public void DownLoadPet()
	{
		// Does nothing if the model is already loaded. Without internet it only alerts. When
		// OpenEgg returns false the download panel opens instead, and OnDownLoadPetResult later
		// closes that panel and rebuilds the view.
		if (!PetModelManager.SharedPetModelManager().IsLoadPetModel(pushItemId)) {
			if (!PaymentManager.instance.paymentSdk.isHaveInternet) {
				UIManager.instance.showAlertTip("网络未连接");
				return;
			}
			//如果没有这个bundle，就下载这个bundle
			if (!PetRewardManager.SharedPetRewardManager().OpenEgg(pushItemId, OnDownLoadPetResult)) {
				//宠物蛋的大小基本等于宠物模型的大小
				ModelLevelUIController.ModelLevelImpl.ShowDownloadPetPanel(pushItemId,500);
			}
		}
	}

	void OnDownLoadPetResult()
	{
		UIManager.instance.HidePanel(PanelName.DownloadPetPanel);
		ShowPushItemUI();
	}

	public int GetPriceID()
	{
		// Returns a pay config ID for each push type. roleProperty returns -1, which RefreshPrice
		// takes as an in-game cost, and unlisted types return 0.
		switch (pushMessage.pushType) {
		case PushType.buyRole:
			return RoleManager.instance.getRoleAttr(pushItemId).unlockPayConfigId;
		case PushType.upgradeRole:
			return RoleManager.instance.getRoleAttr(pushItemId).oneKeyUpgradePrice;
		case PushType.buyEquipment:
			return EquipmentManager.instance.GetEquipConfig(pushItemId).priceID;
		case PushType.upgradeEquipment:
			return EquipmentManager.instance.GetEquipConfig(pushItemId).oneKeyPriceID;
		case PushType.upgradeWeapon:
			// The one-key evolve price depends on the weapon's current level, so it changes after
			// each upgrade.
			return UIWeaponManager.instance.GetWeaponOneKeyEvoPrice(pushItem.itemId, pushItem.Level);
		case PushType.buyPet:
			return PetManager.SharedPetManager().GetPetAttribute(pushItemId).m_Config.payConfigId;
		case PushType.upgradePet:
			return PetManager.SharedPetManager().GetPetAttribute(pushItemId).GetOneKeyEvoPrice();
		case PushType.vipUpgrade:
			return VipManager.instance.GetVipUpgradePrice();
		case PushType.levelDgeree:
			return pushMessage.priceId;
		case PushType.buyRoleWeapon:
			return RoleWeaponManager.instance.GetWeaponConfigById(pushItemId).UnlockPayConfigId;
		case PushType.upgradeRoleWeapon:
			return RoleWeaponManager.instance.GetWeaponConfigById(pushItemId).GetOneKeyEvoPrice();
		case PushType.roleProperty:
			return -1;
		default:
			return 0;
		}
	}

	void CreateRoleModel()
	{
		pushModel = RoleManager.instance.getRoleModel(pushMessage.itemIdOrDegree);
		pushModel.transform.parent = rolePos;
		pushModel.transform.localPosition = Vector3.zero;
		pushModel.transform.localRotation = Quaternion.identity;
		pushModel.transform.localScale = Vector3.one;
		// Puts the model and all of its children on layer 20 so the panel renders them with its
		// own objects.
		NGUITools.SetChildLayer(pushModel.transform, 20);
		var animCtrl=pushModel.AddComponent<UIAnimatorControl>();
		// Animation index is the item ID minus 100: role item 101 plays selection 1.
		animCtrl.PlaySelect(pushItemId-100,true,true);
	}

	void CreateCardModel()
	{
		pushModel = NGUITools.AddChild(cardPos.gameObject, ModelLevelManager.instance.GetCardPrefab());
		NGUITools.SetChildLayer(pushModel.transform, 20);
		cardModel = pushModel.GetComponent<PushCardUI>();
		cardModel.RefreshCard(pushMessage);
	}

	public void CreateEquipModel()
	{
		pushModel = EquipmentManager.instance.GetEquipModel(pushItemId, cardPos);
	}

	public void CreateWeaponModel()
	{
		pushModel = UIWeaponManager.instance.GetWeaponDriverModel(weaponPos);
		weaponDriver = pushModel.GetComponent<WeaponDriver>();
		weaponDriver.PlayAni(pushItemId);
	}

	void CreatePetModel()
	{
		// Both pet anchors are emptied because the previous pet may have used either one.
		UI_TransformExtension.DeleteAllChild(spritePetPos);
		UI_TransformExtension.DeleteAllChild(petPos);
		// Pet 31 is built from a role-type model driven by PetAnimsCtrl. Every other pet uses a
		// Spine skeleton with a looping animation, and pet 33 uses a different animation name from
		// the rest.
		if (pushItemId == 31) {
			pushModel = PetModelManager.SharedPetModelManager().GetPetModel(pushItemId, ModelType.Role_Model);
			petAni = pushModel.GetComponent<PetAnimsCtrl>();
			pushModel.transform.parent = petPos;
			pushModel.transform.localPosition = Vector3.zero;
			pushModel.transform.localRotation = Quaternion.identity;
			pushModel.transform.localScale = Vector3.one;
			if (petAni != null) {
				petAni.PlayUpgrade(pushItemId);
			}
		}
		else {
			pushModel = PetModelManager.SharedPetModelManager().getPetSpine(pushItemId);
			pushModel.transform.parent = spritePetPos;
			pushModel.transform.localPosition = Vector3.zero;
			pushModel.transform.localRotation = Quaternion.identity;
			pushModel.transform.localScale = Vector3.one;
			skeAni = pushModel.GetComponent<SkeletonAnimation>();
			
			if (pushItemId == 33)
				skeAni.state.SetAnimation(0, "daiji2", true);
			else
				skeAni.state.SetAnimation(0, "daiji", true);
		}
	}

	//创建角色武器来点击进化用
	void CreateRoleWeaponModel()
	{
		// Clears leftovers under the anchor, since this model is not parented under cardPos or
		// rolePos.
		UI_TransformExtension.DeleteAllChild(roleWeaponPos);
		pushModel = RoleWeaponManager.instance.GetWeaponModelById(pushItemId);
		pushModel.transform.parent = roleWeaponPos;
		pushModel.transform.ResetTransform();
	}

	public void CreateRolePropertyModel()
	{

		pushModel = RolePropertyManager.instance.GetRolePropertyPrefab(cardPos);
		propertyPrefab = pushModel.GetComponent<RolePropertyPrefab>();
		propertyPrefab.propertyId = pushMessage.itemIdOrDegree;
		propertyPrefab.Init(GameDataManager.getCurrentRoleId(), propertyPrefab.propertyId,mPagePos);

		// A second model, the current role, is placed beside the property prefab and kept in
		// propertyRoleModel so that the next ShowPushItemUI destroys it.
		propertyRoleModel=RoleManager.instance.getRoleModel(GameDataManager.getCurrentRoleId());
		propertyRoleModel.transform.parent=rolePos;
		propertyRoleModel.transform.localPosition=Vector3.zero;
		propertyRoleModel.transform.localRotation=Quaternion.identity;
		propertyRoleModel.transform.localScale=Vector3.one;
		NGUITools.SetChildLayer(propertyRoleModel.transform,20);
		VipManager.instance.PlayUISelect(propertyRoleModel);
	}
	GameObject propertyRoleModel;
	public void CreateRolePropertyEffect()
	{
		// Created at most once per panel, and not while the role property panel is open and
		// active.
		if (propertyUpgradeEffect == null) {
			GameObject rolePropertyPanel=UIManager.instance.GetPanel(PanelName.RolePropertyPanel);
			if(rolePropertyPanel!=null && rolePropertyPanel.activeSelf){
				return;
			}
			propertyUpgradeEffect = NGUITools.AddChild(rolePos.gameObject, ModelLevelManager.instance.GetRolePropertyEffect());
		}
	}

	public void OnPushBuyClick()
	{
		// Uses pushPriceId from the last RefreshPrice. Of the BuyItem calls, only buyRole's passes
		// a result callback.
		switch (pushMessage.pushType) {
		case PushType.buyRole:
			PayTools.BuyItem(pushItemId, pushPriceId, 1,mPagePos,OnBuyRoleResult);
			break;
		case PushType.buyEquipment:
			PayTools.BuyItem(pushItemId, pushPriceId, 1,mPagePos,null);
			break;
		case PushType.upgradeRole:
		{	
			// Level 5 counts as full here; below it the intent is logged and then a one-shot
			// upgrade to level 5 is requested.
			if (pushItem.Level >= 5)
			{
				UIManager.instance.showAlertTip("已满级");
				return;
			}
			else
			{
				LogSender.SaveIntentPayInfo(PayReason.role_qiangHua,pushItemId, 5, -1,mPagePos,"");
				PayTools.UpgradeMaxLevel(pushItemId , 5, pushPriceId, UpgradeMaxResult);//升级到5级
			}
			break;
		}
		case PushType.upgradeEquipment:
			if (pushItem.Level >= 5) {
				UIManager.instance.showAlertTip("已满级");
				return;
			}
			else {
				LogSender.SaveIntentPayInfo(PayReason.role_qiangHua, pushItemId, 5, -1, mPagePos, "");
				PayTools.UpgradeMaxLevel(pushItemId,5, pushPriceId, null);
			}
			break;
		case PushType.upgradeWeapon:
			LogSender.SaveIntentPayInfo(PayReason.role_jinhua,pushItemId,UIWeaponManager.instance.GetWeaponMaxEvoLevel(),-1,mPagePos,"");
				UIWeaponManager.instance.OnBuyOneKeyEvole(pushItemId, mPagePos
			                                         );
			break;
		case PushType.buyPet:
			PayTools.BuyItem(pushItemId, pushPriceId, 1,mPagePos);
			break;
		case PushType.upgradePet:
		{
			PetAttribute petAtt = PetManager.SharedPetManager().GetPetAttribute(pushItemId);
			
			Item item=ItemManager.instance.GetItem(pushItemId);
			LogSender.SaveIntentPayInfo (PayReason.role_qiangHua,pushItemId,item.Level,petAtt.GetEvoTargetLevel (petAtt.m_EvoLevel),mPagePos,"");
			petAtt.OneKeyUpgradePet(mPagePos);
		}
			break;
		case PushType.vipUpgrade:
			if (!VipManager.instance.hasNextLevel()) {
				UIManager.instance.showAlertTip("已满级");
				return;
			}
			else {
				LogSender.SaveIntentPayInfo(PayReason.role_qiangHua, pushItemId, pushItem.Level+1, -1, mPagePos, "");
				VipManager.instance.OnUpgradeVip();
			}
			break;
		case PushType.levelDgeree:
			// Only a Gold pay type is handled: the currency is spent directly, or, if too little
			// is held, price.lessBuyNum more is bought. LessCurrencyResult then calls
			// OnPushBuyClick again to retry with the new balance.
			LogSender.SaveIntentPayInfo(PayReason.tiaoguan,1011, 1, -1,mPagePos,"");
			PayPrice price = PayTools.GetPrice(pushPriceId);
			if(price.payType == PayType.Gold)
			{
				if (ItemManager.instance.UseItem(price.itemId, price.payNum)) {
					ModelLevelManager.instance.BuyCurLvelDegree(pushMessage.itemIdOrDegree);
				} else {
					PaymentManager.instance.StartBuyItem(-1, price.itemId, price.lessBuyNum, LessCurrencyResult);
				}
			}
			else
			{
				// Any other pay type only logs an error and buys nothing.
				Debug.LogError("这个关卡的价格不是使用金币钻石");
			}
			break;
		case PushType.roleProperty://属性升级
			RolePropertyManager.instance.UpgradeProperty (roleId, pushItemId,mPagePos);
			break;
		case PushType.buyRoleWeapon:
			PayTools.BuyItem(pushItemId, pushPriceId, 1,mPagePos);
			break;
		case PushType.upgradeRoleWeapon:
			if (!RoleWeaponManager.instance.CurWeaponCanEvo(pushItemId)) {
				UIManager.instance.showAlertTip("已满级");
				return;
			}
			
			int tarLevel= RoleWeaponManager.instance.GetEvoTargetLevel(pushItemId);
			LogSender.SaveIntentPayInfo(PayReason.role_jinhua, pushItemId, pushItem.Level,tarLevel, mPagePos, "");
			RoleWeaponManager.instance.OneKeyUpgradeWeapon(pushItemId);
			break;
		}
	}
	public void OnBuyVipResult(bool result, int param1, int param2)
	{
		if (result) {
			VipManager.instance.levelUp();
		}
	}
	public void LessCurrencyResult(bool result , int num, int cid)
	{
		if (result) {
			OnPushBuyClick();
		}
	}
	/// <summary>
	/// A successful role purchase opens the one-key upgrade panel for that role.
	/// </summary>
	void OnBuyRoleResult(bool result)
	{
		if (result) {
			ModelLevelUIController.ModelLevelImpl.ShowPushOneKeyPanel(pushItemId);
		}
	}

	void UpgradeMaxResult(bool result)
	{
		// On success grants the equipment item tied to the current role and adds 5000 fight value
		// to that role's property record at once.
		if (result) {
			int eqId = EquipmentManager.instance.GetEquipidByRole(roleId);
			ItemManager.instance.AddItem(eqId, 1);

			RolePropertyManager.instance.GetRoleProperty(roleId).AddFightValueImmediate(5000);			
		}
	}

	void Awake()
	{
		// Each listener added here is removed with the same handler in OnDestroy, so the
		// dispatcher keeps no handler after the panel is destroyed.
		instance = this;
		GameEventDispatcher.addListener("ItemUpgradeEvent", OnItemUpgradeEvent);
		GameEventDispatcher.addListener("ItemCountChangeEvent", OnItemUnlockEvent);
		GameEventDispatcher.addListener("UI_LevelDegreeBuyEvent", OnLvelDegreeEvent);
		GameEventDispatcher.addListener("RolePropertyUpgradeEvent", OnRolePropertyUpgradeEvent);
		GameEventDispatcher.addListener("PetUpgradeChangeEventTag", PetUpgradeCountChangeEvent);
	}

	void OnDestroy()
	{
		GameEventDispatcher.removeListener("ItemUpgradeEvent", OnItemUpgradeEvent);
		GameEventDispatcher.removeListener("ItemCountChangeEvent", OnItemUnlockEvent);
		GameEventDispatcher.removeListener("UI_LevelDegreeBuyEvent", OnLvelDegreeEvent);
		GameEventDispatcher.removeListener("RolePropertyUpgradeEvent", OnRolePropertyUpgradeEvent);
		GameEventDispatcher.removeListener("PetUpgradeChangeEventTag", PetUpgradeCountChangeEvent);

	}
	public void OnItemUpgradeEvent(object sender, GameEvent evt)
	{
		//不现实就恩能不刷新
		if (!gameObject.active)
			return;
		ItemUpgradeEvent itemEvt = (ItemUpgradeEvent)evt;
		int itemId = (int)itemEvt.itemId;
		// Only upgrades of the pushed item matter. A VIP, role or equipment item already at its
		// maximum hides the button and returns without a rebuild, so the tip label stays hidden.
		// Every other case rebuilds the whole view.
		if (itemId == pushItemId) {
			if (pushItemId == (int)ItemID.VipId)		//VIP
			{
				if(!VipManager.instance.hasNextLevel())
				{
					// cardModel is set only by CreateCardModel, which the VIP push uses.
					cardModel.ShowIsGet();
					cardModel.ShowCardBuy();
					buyButton.SetActive(false);
					return;
				}
			}
			else if (pushItem.tag == "role") {
				UIManager.instance.showAlertTip( pushItem.name + "变得更强大了");
				if (RoleManager.instance.GetRoleLevel(pushItemId) >= RoleManager.instance.GetRoleMaxLevel()) {
					buyButton.SetActive(false);
					upgradeRoleTipLabel.SetActive(false);
					return;
				}
			}
			else if (pushItem.tag == "equip") {
				if (EquipmentManager.instance.IsCruEquipMaxLevel(-1)){
					buyButton.SetActive(false);
					upgradeEquipLabel.gameObject.SetActive(false);
					return;
				}
			}
			else if(pushItem.tag == "roleWeapon") {
                UIManager.instance.showAlertTip("武器已进化");
				// The rebuild below activates the button again and then repeats this same
				// CurWeaponCanEvo check.
				if (!RoleWeaponManager.instance.CurWeaponCanEvo(pushItemId))
				{
					buyButton.SetActive(false);
				}
					
			}

			ShowPushItemUI();
		}
	}

	public void OnRolePropertyUpgradeEvent(object sender, GameEvent evt)
	{
		//不现实就恩能不刷新
		if (!gameObject.activeSelf)
			return;
		UI_RolePropertyUpgradeEvent upgradeEvt=(UI_RolePropertyUpgradeEvent)evt;
		if (upgradeEvt.propertyId == pushItemId) {		
			// Price and labels are refreshed before the prefab is initialized again, so the panel
			// shows the new upgrade cost.
			RefreshPrice();
			RefreshBtnAndLabel();
			propertyPrefab.Init(GameDataManager.getCurrentRoleId(),propertyPrefab.propertyId,mPagePos);
			RolePropertyConfig propertyConfig = RolePropertyManager.instance.GetRoleProperty(roleId);
			float addValue = propertyConfig.GetPropertyAdd(pushItemId);
			string name = propertyConfig.GetPropertyName(pushItemId);
			string value;
			// Property 0 is shown as a raw number. Property 2 is a percentage, where the 0.01
			// nudge stops a float such as 6.9999 from truncating to 6%. Other properties are per
			// mille with a decimal point inserted: 12 becomes 1.2%, and a single digit 5 is padded
			// to 05 and becomes 0.5%.
			if (upgradeEvt.propertyId == 0) {
				value = addValue.ToString();
			}
			else if (upgradeEvt.propertyId == 2) {
				value = ((int)(addValue * 100 + 0.01)).ToString() + "%";
			}
			else {
				value = ((int)(addValue * 1000)).ToString();
				if (value.Length == 1) {
					value = value.Insert(value.Length - 1, "0");
				}
				value = value.Insert(value.Length - 1, ".") + "%";
			}

			UIManager.instance.showAlertTip(name + "增加了" + value);
			CreateRolePropertyEffect();
		}
		
	}

	//宠物升级一键更新
	public void PetUpgradeCountChangeEvent(object sender, GameEvent evt)
	{
		// Any pet upgrade event rebuilds the view whatever the pet is.
		if (!gameObject.active)
			return;
		ShowPushItemUI();
	}

	public void OnItemUnlockEvent(object sender, GameEvent evt)
	{
		//不现实就恩能不刷新
		if (!gameObject.active)
			return;
		ItemCountChangeEvent itemEvt = (ItemCountChangeEvent)evt;
		ItemID itemId = itemEvt.itemId;
		Item item = ItemManager.instance.GetItem(itemId);
		// A count change of the pushed item hides the button for every type except roleProperty,
		// whose item count is not ownership. The gain alert is skipped for VIP, coin and gold.
		if (item.itemId == pushItemId && pushMessage.pushType!=PushType.roleProperty) {
		    //解锁后隐藏解锁按钮
			buyButton.SetActive(false);
			if (itemId != ItemID.VipId && itemId != ItemID.COIN && itemId!=ItemID.GOLD)
			{
				UIManager.instance.showAlertTip("恭喜你获得" + item.name);
			}
		}

		
		// A count change of the pushed pet starts its model download.
		if (item.itemId == pushItemId && item.tag == "pet") {
		   DownLoadPet();
			buyButton.SetActive(false);
		}
		// Role weapons show the gain alert on top of any alert already shown above.
		if (item.itemId == pushItemId && item.tag == "roleWeapon") {
			UIManager.instance.showAlertTip("恭喜你获得" + item.name);
			buyButton.SetActive(false);
		}

	}

	public void OnLvelDegreeEvent(object sender, GameEvent evt)
	{
		if (!gameObject.active)
			return;
		if (pushMessage.pushType == PushType.levelDgeree) {
			UI_LevelDegreeBuyEvent degreeEvt = (UI_LevelDegreeBuyEvent)evt;
			// Only a degree bought for the level now being played marks the card as bought and
			// hides the button.
			if (degreeEvt.levelId == ModelLevelManager.instance.CurLevelID) {
				buyButton.SetActive(false);
				cardModel.ShowIsGet();
				cardModel.ShowCardBuy();
				UIManager.instance.showAlertTip("关卡难度已降低");
			}
		}
	}

}
