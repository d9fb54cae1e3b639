/*
 * Drives a level-select map and an online-reward shop built on NGUI. NoteInfo shows or hides a
 * message, either through an LTAnimation or by toggling an object. Each NewLevel node reads its
 * state from ModelLevelManager in RefreshLevel and draws the path to the next node through
 * RefreshLine and ResetOneLine, with angles from GetAngle. Every frame its Update scales the
 * background and switches the trophy or boss effect by world height, and OnClick stores the
 * selected id and opens the level panel. OnLineRewardShopUI rebuilds its free and paid reward rows
 * from Online_Reward_Mananger on enable and after each claim, while OnlineRewardData parses reward
 * strings into Item lists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//单个关卡逻辑代码
[System.Serializable]
public class NoteInfo
{
    /// <summary>
    /// Fallback target, toggled directly by show and hide only when aniam is not assigned.
    /// </summary>
    public GameObject rlContent;
    public UILabel labMsg;
    public LTAnimation aniam;
    /// <summary>
    /// The text is set first, then the note is revealed. With an animation, the intro starts only
    /// from the Stop or Outro states, so calling show again during the intro or while shown does
    /// not restart it.
    /// </summary>
    public void show(string msg)
    {
        labMsg.text = msg;
        if (aniam != null)
        {
            if (aniam.mStatus == LTAnimation.AnimaStatus.Stop || aniam.mStatus == LTAnimation.AnimaStatus.Outro)
            {
                aniam.startIntro();
            }
        }
        else
        {
            rlContent.SetActive(true);
        }
    }
    /// <summary>
    /// Mirror of show: the outro starts only from Start or Intro, so hiding an already hidden or
    /// exiting note does nothing. Without an animation the content object is deactivated.
    /// </summary>
    public void hide()
    {
        if (aniam != null)
        {
            if (aniam.mStatus == LTAnimation.AnimaStatus.Start || aniam.mStatus == LTAnimation.AnimaStatus.Intro)
            {
                aniam.startOutro();
            }
        }
        else
        {
            rlContent.SetActive(false);
        }
    }
}

[System.Serializable]
public class NewLevelMessage
{
    public GameObject newLevelPrefab;
}

/// <summary>
/// 每一关的具体表示，包括星级等级
/// </summary>
public class NewLevel : MonoBehaviour
{
    public UISprite levelStatus;          //关卡的状态
    public UISprite levelType;            //关卡的类型
    public UILabel levelIdLabel;            //关卡的Label 
    public UISprite line;                   //该关卡到下一关卡的线的状态
    public UISprite line2;                  //关卡中间的线
    public UISprite[] stars;                //每个关卡中的三颗星星
    public UISprite levelGift;              //关卡的礼物
    /// <summary>
    /// Parent for the dot sprites built in PlayNextLevelTween. Its rotation is copied from line so
    /// the dots lie along it.
    /// </summary>
    public Transform effectContainer;      //每一条线中的点份特效
    public GameObject Dot_Prefab;
    /// <summary>
    /// Instance of newLevelEffectPrefab, created the first time it is needed and afterwards only
    /// toggled, so this class keeps at most one copy per node.
    /// </summary>
    GameObject newLevelEffect;        
    public GameObject newLevelEffectPrefab; // 奖杯特效
    GameObject openNewLevelEffect;
    public GameObject openNewEffectPrefab; // 奖杯特效
    GameObject BossEffect;          //Boss的米田爆炸特效
    public GameObject BossEffectPrefab;

    NewLevel lastLevel; 
    /// <summary>
    /// Set by ShowBossEffect and cleared by CloseBossEffect. While it is set, OpenEffect and
    /// ClossEffect switch the boss effect instead of newLevelEffect, and RefreshLevel does not
    /// re-enable newLevelEffect.
    /// </summary>
    bool isShowBossEffect = false;
    /// <summary>
    /// Divisor for line length in ResetOneLine. RefreshLevel resets it to 1, so the width then
    /// equals the local distance.
    /// </summary>
    float tweenScale = 1.0f;
    CallBack_Void callBack;
    public GameObject fingerPrefab;
    GameObject spFinger;
    public List<UISprite> dot_effect;
    public float targetScale = 0.5f;
    /// <summary>
    /// Subtracted from the measured length in ResetOneLine. At -15 each segment is 15 units longer
    /// than the gap, so a 100 unit distance gives width 115.
    /// </summary>
    public int lineLengthshort = -15;
    public int lineLengthshort2 = 0;
    public int disX = 75;
    public int disY = 30;
    /// <summary>
    /// Thickness used when ModelLevelManager.isLevelListNew is set; otherwise 30 is used.
    /// </summary>
    int lineWidth = 16;
    public int levelId;

    /// <summary>
    /// 根据id刷新该关卡中的所有显示内容
    /// </summary>
    /// <param name="id">关卡Id</param>
    public void RefreshLevel(int id,Vector2 position)
    {
        // Leftovers from an earlier call (gift, open-new effect) are hidden before the node is
        // filled for the given id.
        levelGift.gameObject.SetActive(false);
        if (openNewLevelEffect != null)
            openNewLevelEffect.SetActive(false);

        levelId = id;
        ModelLevelSimpleMessage levelSimple = ModelLevelManager.instance.getModelLevelSimpleMessage(id);
        levelIdLabel.text = id.ToString();
        if (!levelSimple.isOpen)
        {
            levelIdLabel.color = new Color(0, 202 / 255f, 1.0f);
            levelIdLabel.effectColor = new Color(0, 38 / 255f, 115 / 255f);
        }
        else
        {
            levelIdLabel.color = new Color(0, 202 / 255f, 1.0f);
            levelIdLabel.effectColor = new Color(0, 38 / 255f, 115 / 255f);
        }
        //是最后一关开启
        if (ModelLevelManager.instance.lastLevelIndex() == id+1)
        {
            // Branch order matters. The id just before lastLevelIndex gets the open background and
            // the current-line sprite ahead of the star check, so with lastLevelIndex 8 it is
            // level 7 that takes this branch. Levels with stars get the open line, and all other
            // levels get the closed look.
            levelStatus.spriteName = ModelLevelManager.instance.levelOpenBac;
            line.spriteName = ModelLevelManager.instance.levelNowLine;
        }
        else if (levelSimple.starNumber > 0)
        {
            levelStatus.spriteName = ModelLevelManager.instance.levelOpenBac;
            line.spriteName = ModelLevelManager.instance.levelOpenLine;
        }
        else if (!levelSimple.isOpen)
        {
            levelStatus.spriteName = ModelLevelManager.instance.levelCloseBac;
            line.spriteName = ModelLevelManager.instance.levelCloseLine;
        }
        else
        {
            levelStatus.spriteName = ModelLevelManager.instance.levelCloseBac;
            line.spriteName = ModelLevelManager.instance.levelCloseLine;
        }



        levelType.spriteName = levelSimple.iconSpriteName;

		// The final level of chapter 1 overrides the background and label with a fixed sprite and
		// text.
		if (levelId == ModelLevelManager.instance.GetLastLevelInChapter (1))
		{
			levelStatus.spriteName = "fh_jinggao";
			levelStatus.MakePixelPerfect ();
			levelIdLabel.text = "敬请期待";
		}
		
		// Copies the chosen background into the button's normal sprite so the button returns to it
		// after hover or press.
		GetComponent<UIButton> ().normalSprite = levelStatus.spriteName;
        

       // Stars appear only once a level has at least one star. For example, starNumber 2 with
       // three star sprites gives two filled and one empty; unplayed levels hide all stars.
       for (int i = 0 ; i < stars.Length; i++)
        {
            if (levelSimple.starNumber > 0)
            {
                stars[i].gameObject.SetActive(true);
                if (i < levelSimple.starNumber)
                    stars[i].spriteName = "guanqia_star1";
                else
                    stars[i].spriteName = "guanqia_star2";
            }
            else {
                stars[i].gameObject.SetActive(false);
            }
        }
        transform.localPosition = position;

        // Scale goes back to 1 so ResetOneLine divides by 1 rather than a leftover value.
        tweenScale = 1.0f;
        transform.localScale = Vector3.one * tweenScale;

        if (levelSimple.starNumber > 0)
        {
            levelGift.gameObject.SetActive(false);
        }

        //特效
        if (levelId == ModelLevelManager.instance.lastLevelIndex())
        {
            // Only the level equal to lastLevelIndex shows the trophy effect, and not while the
            // boss effect is flagged. Every other id hides any existing instance.
            if (!isShowBossEffect)
            {
                if (newLevelEffect != null)
                    newLevelEffect.SetActive(true);
                else
                {
                    newLevelEffect = NGUITools.AddChild(this.gameObject, newLevelEffectPrefab);
                }
            }

        }
        else
        {
            if (newLevelEffect != null)
                newLevelEffect.SetActive(false);
        }

        // Any finger added by ShowFirstFinger is hidden on every refresh.
        if(spFinger!=null)
        spFinger.SetActive(false);
    }

    void Update()
    {
        // Uses world y, so the background shrinks linearly as the node rises. For example, y =
        // -0.7 gives scale 1, y = 0 gives 1 - 0.7/4.2 ≈ 0.833, and y = 3.5 gives 0.
        float yDistance = base.transform.position.y;
        levelStatus.transform.localScale = Vector3.one * (1f - ((yDistance + 0.7f) / 4.2f));
        // Effects are on only while the node is strictly within 0.7 world units of y = 0. Because
        // this runs every frame, OpenEffect or ClossEffect is called each frame.
        if (yDistance < 0.7f && yDistance > -0.7f)
        {
            OpenEffect();
        }
        else
        {
            ClossEffect();
        }
    }

    /// <summary>
    /// 开启BOSS关卡特效
    /// </summary>
    public void ShowBossEffect()
    {
        // The label is hidden and the flag set for any level, but the boss effect is spawned only
        // on lastLevelIndex. The trophy effect is then hidden so the two do not show together.
        levelIdLabel.gameObject.SetActive(false);
        isShowBossEffect = true;
        if (levelId != ModelLevelManager.instance.lastLevelIndex())
            return;

        if (BossEffect != null)
            BossEffect.SetActive(true);
        else
        {
            BossEffect = NGUITools.AddChild(base.gameObject, BossEffectPrefab);
        }
        if (newLevelEffect != null)
            newLevelEffect.SetActive(false);
    }
    /// <summary>
    /// 关闭BOSS动画
    /// </summary>
    public void CloseBossEffect()
    {
        // Returns early when no boss effect was flagged, leaving the label and effects untouched.
        if(!isShowBossEffect)
            return;

        levelIdLabel.gameObject.SetActive(true);
        isShowBossEffect = false;
        if (BossEffect != null)
            BossEffect.SetActive(false);
        // Restores the trophy effect on the current last level, creating it if it does not exist
        // yet.
        if (levelId == ModelLevelManager.instance.lastLevelIndex())
        {
            if (newLevelEffect != null)
                newLevelEffect.SetActive(true);
            else
            {
                newLevelEffect = NGUITools.AddChild(this.gameObject, newLevelEffectPrefab);
            }
        }
    }
    /// <summary>
    /// 显示第一次关卡中手
    /// </summary>
    public void ShowFirstFinger()
    {
        // Each call adds a new finger child and replaces the reference, so RefreshLevel hides only
        // the most recent one.
        spFinger = NGUITools.AddChild(base.gameObject, fingerPrefab);
        spFinger.gameObject.transform.localPosition = new Vector3(47, -41, 0);
    }

    /// <summary>
    /// 关闭关卡特效
    /// </summary>
    public void ClossEffect()
    {
        // Hides whichever effect is current: the boss effect while flagged, otherwise the trophy
        // effect, and that only on the last level.
        if (isShowBossEffect)
        {
            if (BossEffect != null)
                BossEffect.SetActive(false);
        }
        else
        {
            if (levelId == ModelLevelManager.instance.lastLevelIndex())
            {
                if (newLevelEffect != null)
                    newLevelEffect.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 打开关卡特效
    /// </summary>
    public void OpenEffect()
    {
        // Reached every frame from Update near y = 0. The first call instantiates the needed
        // effect and later calls only re-activate it.
        if (levelId == ModelLevelManager.instance.lastLevelIndex())
        {
            if (isShowBossEffect)
            {
                if (BossEffect != null)
                    BossEffect.SetActive(true);
                else
                {
                    BossEffect = NGUITools.AddChild(base.gameObject, BossEffectPrefab);
                }
            }
            else
            {
                if (newLevelEffect != null)
                    newLevelEffect.SetActive(true);
                else
                {
                    newLevelEffect = NGUITools.AddChild(base.gameObject, newLevelEffectPrefab);
                }
            }
        }
    }

    /// <summary>
    /// 刷新Line的位置
    /// </summary>
    /// <param name="next"></param>
    public void RefreshLine(NewLevel next, Vector2 mid)
    {
        // Draws the path as two segments: line runs from this node to mid, and line2 runs from mid
        // to the next node, both in the parent's local space.
        Vector2 current = new Vector2(this.transform.localPosition.x, this.transform.localPosition.y);
        Vector2 future = new Vector2(next.transform.localPosition.x, next.transform.localPosition.y);
        ResetOneLine(line, current, mid);
        ResetOneLine(line2, mid, future);
    }

    private void ResetOneLine(UISprite line,Vector2 start,Vector2 end)
    {
        // Width is the distance divided by tweenScale, minus lineLengthshort. For example, start
        // (0,0) and end (60,80) give 100, and so a width of 115 with the default -15.
        float length = Vector2.Distance(start, end) / tweenScale;

        if (ModelLevelManager.isLevelListNew)
        {
            line.SetDimensions((int)length - lineLengthshort, lineWidth);
        }
        else
        {
            line.SetDimensions((int)length - lineLengthshort, 30);
        }


        float tanAngle = Mathf.Atan((end.y - start.y) / (end.x - start.x));

        // The sprite is a child of this node, so its position is start taken relative to this
        // node. That gives the origin for line and mid minus this node's position for line2.
        Vector3 npos = start - (Vector2)base.transform.localPosition;
        line.transform.localPosition = new Vector3(npos.x, npos.y, 0);
        float angle = GetAngle(start, end);
        line.transform.localEulerAngles = new Vector3(0, 0, angle);
        // The id equal to getLevelLength hides the segment; all other ids show it.
        if (levelId == ModelLevelManager.instance.getLevelLength())
        {
            line.gameObject.SetActive(false);

        }
        else
        {
            line.gameObject.SetActive(true);
        }
    }

    ///计算开始点和结束点的两点线间的角度 0角度是水平向右的线
    public float GetAngle(Vector2 start, Vector2 end)
    {
        // The returned value is the z rotation that points a sprite lying along negative x from
        // its pivot toward end. For example, (0,0) to (1,1) gives atan 45, then -135, and -135
        // turns the negative x direction to 45 degrees.
        float tanValue = (end.y - start.y) / (end.x - start.x);
        float angle = Mathf.Atan(tanValue);
        angle = (angle / Mathf.PI) * 180;
        float angle2 = 0;
        // Case check: a flat line to the right gives 0 - 180 = -180, a flat line to the left gives
        // 0, straight down gives 90, and straight up gives -90. Identical points also fall through
        // to -90.
        if (end.y >= start.y && end.x > start.x)
        {
            angle2 = -(180 - angle);
        }
        else if (end.y > start.y && end.x < start.x)
        {
            angle2 = angle;
        }
        else if (end.y < start.y && end.x > start.x)
        {
            angle2 = 180 + angle;
        }
        else if (end.y < start.y && end.x < start.x)
        {
            angle2 =  angle;
        }
        else if (end.y == start.y && end.x < start.x)
        {
            angle2 = 0;
        }		
        else if (end.y < start.y)
        {
            angle2 = 90;
        }
        else
        {
            angle2 = -90;
        }

        return angle2;
    }

    /// <summary>
    /// 强制刷新线的显示
    /// </summary>
    public void RefreshLine()
    {
        if (levelId == ModelLevelManager.instance.getLevelLength())
        {
            line.gameObject.SetActive(false);
			line2.gameObject.SetActive(false);
        }
        else
        {
            line.gameObject.SetActive(true);
			line2.gameObject.SetActive(true);
        }
        if (ModelLevelManager.isLevelListNew)
        {
            line.SetDimensions(200, lineWidth);
        }
        else
        {
            line.SetDimensions(200, 30);
        }
       // Without a neighbour, a fixed 200 unit segment is forced at -80 degrees. As in
       // ResetOneLine, both segments are hidden on the getLevelLength id.
       line.gameObject.transform.localEulerAngles = new Vector3(0, 0, -80f);
       
    }


    /// <summary>
    /// 播放到下一个关卡的跳转动画
    /// </summary>
    public void PlayNextLevelTween(CallBack_Void callBack,NewLevel lastLevel=null)
    {
        this.lastLevel = lastLevel;
        this.callBack = callBack;

        // The dots take the line's rotation and replace the line, which is hidden.
        effectContainer.localEulerAngles = line.transform.localEulerAngles;
        line.gameObject.SetActive(false);

        // One dot is placed every 50 units, from x = -width toward the node. For example, width
        // 120 gives n = 2 and dots at -120, -70 and -20.
        int n = line.width / 50;
        dot_effect = new List<UISprite>();
        for (int i = 0; i <= n; ++i)
        {
            GameObject dot = NGUITools.AddChild(effectContainer.gameObject, Dot_Prefab);
            dot.transform.localEulerAngles = Vector3.zero;
            dot.transform.localScale = Vector3.one;
            dot.transform.localPosition = new Vector3(-(line.width - 50*i), 0, 0);
            dot.GetComponent<UISprite>().depth = 0;
            dot_effect.Add(dot.GetComponent<UISprite>());
        }

        if (checkHasSpecialLevel())
        {
            showSpecialLevel();
        }
        else
        {
            StartCoroutine(shineDot());
        }
    }
    private bool checkHasSpecialLevel()
    {
        return false;
    }

    private void showSpecialLevel()
    {

    }

    IEnumerator shineDot()
    {
        // The node is refreshed and then forced to the open background. callBack must be non-null
        // because it is invoked without a check, and the map's open effect is then shown on
        // levelId + 1.
        RefreshLevel(levelId,transform.localPosition);
        levelStatus.spriteName = ModelLevelManager.instance.levelOpenBac;

        callBack();
        ModelLevel_Gamelevel.self.ShowOpenNewLevelEffect(levelId + 1);
        yield return new WaitForSeconds(1f);
    }

    /// <summary>
    /// 点击关卡
    /// </summary>
	public void OnClick()
    {
        // Clicks are ignored during the boss animation and on the first entry to the level panel.
        if (ModelLevel_Gamelevel.self.isShowBossAni)
            return;
        if (ModelLevelManager.instance.IsFirstEnterGameLevelPanel)
            return;
		// The chapter-1 final node only shows a tip and never opens a level.
		if (levelId == ModelLevelManager.instance.GetLastLevelInChapter (1)) 
		{
			UIManager.instance.showAlertTip ("后续关卡敬请期待");
		}
		else
		{

	        ModelLevelSimpleMessage levelSimple = ModelLevelManager.instance.getModelLevelSimpleMessage(levelId);
	        // A visible gift on a closed level goes to ShowGift instead of opening the level.
	        if (levelGift.gameObject.activeSelf && !levelSimple.isOpen)
	        {
	            this.ShowGift(false, levelGift.transform, true);
	        }
	        else
	        {
	            // CurLevelID is set before getLevelShowMessage, which takes no id. The panel is
	            // then shown before its message is assigned and flushed.
	            ModelLevel_Gamelevel.self.curSelectLevelId = levelId;
	            ModelLevelManager.instance.CurLevelID = levelId;
	            ModelLevelShowMessage message = ModelLevelManager.instance.getLevelShowMessage();
	            UIManager.instance.ShowPanel("ModelLevelShowPanel",0);
	            UI_ModelLevelShowPanel.instance.message = message;
	            UI_ModelLevelShowPanel.instance.Flush();
	        }
	   

	        // Converts the id to a 1-based position in the current chapter. For example, a first
	        // level of 21 and levelId 23 give index 3.
	        int index = levelId - ModelLevelManager.instance.FirstLevelInChapter(ModelLevel_Gamelevel.self.chapterIndex) + 1;
	        ModelLevel_Gamelevel.self.ResetLevelShowPosition(index);
		}
    }

    public void ShowGift(bool result, Transform spGift, bool force = false)
    {
    }

    public void ResetPosition()
    {
        // An enabled UICenterOnChild parent centers the node. Otherwise a clipped panel is sprung,
        // at strength 6, so the node sits at the panel origin with 10 taken off y. The panel keeps
        // its own coordinate on any axis its scroll view cannot move.
        UICenterOnChild child = NGUITools.FindInParents<UICenterOnChild>(base.gameObject);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(base.gameObject);

        if (child != null)
        {
            if (child.enabled)
            {
                child.CenterOn(this.transform);
            }
        }
        else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {
            // The clipped panel must carry a UIScrollView, since it is used without a null check.
            UIScrollView scrollView = panel.GetComponent<UIScrollView>();
            Vector3 pos = -panel.cachedTransform.InverseTransformPoint(base.transform.position);
            if (!scrollView.canMoveHorizontally) pos.x = panel.cachedTransform.localPosition.x;
            if (!scrollView.canMoveVertically) pos.y = panel.cachedTransform.localPosition.y;
            pos = new Vector3(pos.x, pos.y - 10, pos.z);
            SpringPanel.Begin(panel.cachedGameObject, pos, 6);
            Debug.Log("ResetPosition" + pos.y);
        }
    }

    public void ResetFirstPosition()
    {
        // Same centering steps as ResetPosition; only the logged text differs.
        UICenterOnChild child = NGUITools.FindInParents<UICenterOnChild>(base.gameObject);
        UIPanel panel = NGUITools.FindInParents<UIPanel>(base.gameObject);
        if (child != null)
        {
            if (child.enabled)
            {
                child.CenterOn(this.transform);
            }
        }
        else if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {
            UIScrollView scrollView = panel.GetComponent<UIScrollView>();
            Vector3 pos = -panel.cachedTransform.InverseTransformPoint(base.transform.position);
            if (!scrollView.canMoveHorizontally) pos.x = panel.cachedTransform.localPosition.x;
            if (!scrollView.canMoveVertically) pos.y = panel.cachedTransform.localPosition.y;
            pos = new Vector3(pos.x, pos.y - 10, pos.z);
            SpringPanel.Begin(panel.cachedGameObject, pos, 6);

            

            Debug.Log("ResetFirstPosition" + pos.y);
        }

    }

    public void ShowOpenNewEffect()
    {
        // Creates the open-new effect once and re-activates it afterwards. RefreshLevel hides it
        // again.
        if (openNewLevelEffect != null)
            openNewLevelEffect.SetActive(true);
        else
        {
            openNewLevelEffect = NGUITools.AddChild(this.gameObject, openNewEffectPrefab);
        }
    }
}

/// <summary>
/// 特殊关卡的数据类
/// </summary>
public class ModelLevel_SpecialData
{
    public int levelId;
    public int positionId;
    public int typeId;
    public int time;
    public int enterLevelId;
}

///在线奖励显示项
public class OnlineRewardItem : MonoBehaviour
{
    public UISprite itemSprite;
    public UILabel countLabel;

    Item item;

    public void Refresh(Item item)
    {
        this.item = item;
        this.itemSprite.spriteName = item.spriteName;
        itemSprite.MakePixelPerfect();
        // After MakePixelPerfect sets the native size, the scale makes the displayed height 90
        // units. For example, a 45 pixel sprite is scaled by 2.
        itemSprite.transform.localScale = Vector3.one * ((float)90 / itemSprite.height);
        this.countLabel.text = "x" + item.Count;
    }
}
///在线奖励点击商店
public class OnLineRewardShopUI : MonoBehaviour
{
    /// <summary>
    /// Panel name passed to UIManager.HidePanel by OnClose.
    /// </summary>
    public const string Name = "OnLineRewardShopPanel";

    /// <summary>
    /// Horizontal spacing of reward items; item i goes at x = i * itemSnap.
    /// </summary>
    public int itemSnap = 120;
    public UILabel timeLabel;
    public Transform freeTransform;
    public Transform payTransform;
    public GameObject rewardItem;

    public PayPrice buyPrice;


    public PriceItem currency;


    Online_Reward_Mananger olManager;
    /// <summary>
    /// Reward data and the objects spawned for it are kept in paired lists. The containers let each
    /// rebuild destroy the previous items.
    /// </summary>
    List<Item> freeRewards = new List<Item>();
    List<Item> payRewards = new List<Item>();
    List<GameObject> freeContainer = new List<GameObject>();
    List<GameObject> payContainer = new List<GameObject>();

    /// <summary>
    /// The manager is fetched and the page rebuilt on every enable, so reopening the panel rereads
    /// the rewards.
    /// </summary>
    void OnEnable()
    {
        olManager = Online_Reward_Mananger.instance;
        RefreshPage();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame so the countdown text stays current.
        RefreshTimeLabel();
    }

    /// 关闭页面
    public void OnClose()
    {
        UIManager.instance.HidePanel(Name);
    }

    /// 领取免费在线奖励
    public void OnFreeReward()
    {
        // Availability is checked first. On success the reward state is set before items are
        // granted, each reward adds a "name x count" line to the tip, and the page is rebuilt from
        // the manager.
        if (!olManager.GetCanGetReward())
        {
            UIManager.instance.showAlertTip("未到领取时间");
        }
        else
        {
            olManager.SetRewardState();
            string rewardText = "";
            foreach (Item item in freeRewards)
            {
                ItemManager.instance.AddItem(item.itemId, item.Count);
                rewardText += item.name + "x" + item.Count + "\n";
            }
            UIManager.instance.showAlertTip(rewardText);
            RefreshPage();
        }
    }

    /// 领取付费在线奖励
    public void  OnPayReward()
    {
        // Purchase intent is logged on every call, including retries from LackOfCurrency.
        LogSender.SaveIntentPayInfo(PayReason.OneDollarPurchase, 1012, -1, -1, PayPos.Onlinerewards, "");
        // Only Currency prices are handled; any other pay type logs an error and stops.
        if (buyPrice.payType != PayType.Currency)
        {
            Debug.LogError("这次购买物品的价格不是金币或钻石");
            return;
        }

        // Spending payNum of the price item is tried first. If that fails, lessBuyNum of it is
        // bought, and LackOfCurrency calls this method again when the purchase succeeds.
        if (ItemManager.instance.UseItem(buyPrice.itemId, buyPrice.payNum))
        {
            string rewardText = "";
            foreach (Item item in payRewards)
            {
                ItemManager.instance.AddItem(item.itemId, item.Count);
                rewardText += item.name + "x" + item.Count + "\n";
            }
            UIManager.instance.showAlertTip(rewardText);
            RefreshPage();
        }
        else
        {
            PaymentManager.instance.StartBuyItem(-1, buyPrice.itemId, buyPrice.lessBuyNum, LackOfCurrency);
        }
    }
	/// 支付回调
	private void LackOfCurrency(bool result, int cid, int num)
	{
		if (result)
		{
            OnPayReward ();
		}
	}

    /// 刷新页面(包括数据和显示)
    public void RefreshPage()
    {
        // Group 0 is the free set and group 1 the paid set. The price is fetched before rebuilding
        // because RefreshPayReward displays buyPrice.
        freeRewards = olManager.GetReward(0);
        payRewards = olManager.GetReward(1);
        buyPrice = PayTools.GetPrice(olManager.GertReardPrice());

        RedreshFreeReward();
        RefreshPayReward();
    }

    ///销毁列表中的子物体
    void DestroyChild(List<GameObject> container)
    {
        foreach (GameObject child in container)
        {
            // Unity defers Destroy to the end of the frame, and callers clear the list right after
            // so no references to dying objects remain.
            Destroy(child);
        }

    }

    /// 刷新免费奖励列表
    void RedreshFreeReward()
    {
        this.DestroyChild(freeContainer);
        freeContainer.Clear();
        // An empty list is only logged and produces no items.
        if (freeRewards == null || freeRewards.Count == 0)
        {
            Debug.Log("freeRewards == null");
        }
        for (int i = 0, len = freeRewards.Count; i < len; i++)
        {
            GameObject rewardObj = GameObject.Instantiate(rewardItem);
            rewardObj.transform.parent = freeTransform;
            rewardObj.transform.localPosition = new Vector3(i * itemSnap, 0, 0);
            // Scale is reset after parenting, because assigning transform.parent keeps the world
            // scale.
            rewardObj.transform.localScale = Vector3.one;
            OnlineRewardItem item = rewardObj.GetComponent<OnlineRewardItem>();
            item.Refresh(freeRewards[i]);
            freeContainer.Add(rewardObj);
            
        }
    }

    /// 刷新付费奖励列表和价格
    void RefreshPayReward()
    {
        this.DestroyChild(payContainer);
        payContainer.Clear();
        if (payRewards == null || payRewards.Count == 0)
        {
            Debug.Log("payRewards == null");
        }
        for (int i = 0, len = payRewards.Count; i < len; i++)
        {
            GameObject rewardObj = GameObject.Instantiate(rewardItem);
            rewardObj.transform.parent = payTransform;
            rewardObj.transform.localPosition = new Vector3(i * itemSnap, 0, 0);
            rewardObj.transform.localScale = Vector3.one;
            OnlineRewardItem item = rewardObj.GetComponent<OnlineRewardItem>();
            item.Refresh(payRewards[i]);
            payContainer.Add(rewardObj);
        }

        // Shows the price fetched in RefreshPage next to the paid rewards.
        currency.Refresh(buyPrice);
    }


    /// <summary>
    /// 两个奖励页下侧显示什么
    /// </summary>
    void RefreshTimeLabel()
    {
        // The label is hidden while the reward is claimable; otherwise it shows the remaining time
        // followed by a fixed suffix.
        if (olManager.GetCanGetReward())
        {
            timeLabel.gameObject.SetActive(false);
        }
        else
        {
            timeLabel.gameObject.SetActive(true);
            timeLabel.text = olManager.GetTimeShow() + "   后领取";
        }
    }
}


/// <summary>
/// One reward row. anaylseData must run before getRewards, because getRewards reads the parsed
/// onlineRewards list.
/// </summary>
public class OnlineRewardData
{
    /// 对应着策划页面的第几行 0-12
    public int index;
    /// 十分钟的时间 
    public int time;
    /// 折扣
    public int priceID;
    /// 字符串或者数据format = {"1_50,1_40",2,3,4,5,6,7,8,/1_30,2,3,4,5,6,7,8,9} 前面一种自由领取 后面一种需要付费领取
    public string rewards;

    [System.NonSerialized]
    private List<List<string>> onlineRewards;
    private List<List<Item>> onlineItemReward;

    /// 解释数据
    public void anaylseData()
    {
        onlineRewards = new List<List<string>>();
        // Groups are split on '#' and entries on ','. For example, "1_50,1_40#1_30" gives [1_50,
        // 1_40] and [1_30], while an empty string gives one group holding one empty entry.
        foreach (string group in rewards.Split('#'))
        {
            List<string> entries = new List<string>();
            foreach (string entry in group.Split(','))
            {
                entries.Add(entry);
            }
            onlineRewards.Add(entries);
        }
    }


    /// <summary>
    /// 获得奖励物品
    /// </summary>
    /// <returns>The rewards.</returns>
    public List<Item> getRewards(int index = 0)
    {
        // Each entry is id_count, so "1_50" clones 50 of item 1 through ItemManager. An
        // out-of-range index, or an entry without '_' or with non-numeric parts, throws.
        List<string> group = onlineRewards[index];

        List<Item> items = new List<Item>();
        foreach (string entry in group)
        {
            string[] parts = entry.Split('_');
            int itemId = int.Parse(parts[0]);
            int count = int.Parse(parts[1]);
            Item item = ItemManager.instance.CloneItem(itemId, count);
            items.Add(item);
        }

        return items;
    }
}
///道具
public class DropItem {
	
	public int Item_Index;
	public int Item_ID;
	public int Item_num;
	
    /// <summary>
    /// Sets only the id and count, so Item_Index stays 0.
    /// </summary>
    public DropItem(int id, int count)
	{
		Item_ID = id;
		Item_num = count;
	}
}
