/*
 * Fills one row of the level list from a ModelLevelSimpleMessage and animates the row sliding in.
 * bindMessage stores the message and Flush writes it to the widgets. Flush also renames the button
 * to the level id, so OnClickButton can parse it back, store it as the current level and open the
 * level-detail panel. PlayAnima starts the SlideIn coroutine, which tweens the row in from the
 * right and calls the supplied callback through OnAnimaEnd.
 */
using UnityEngine;
using System.Collections;
public class UI_LevelItem : MonoBehaviour
{
    public GameObject rewardIcon;
    public UISprite icon;
    public UILabel modelLevelMsessage;
    public UILabel target;
    public UILabel physicalPoint;
    public UISprite[] stars;
    public UILabel levelState;
    public UILabel button;
    public UISprite iconBack;
    public Transform hit;
    public Transform newTaskSprite;
    /// <summary>
    /// Set by bindMessage; Flush dereferences it, so bindMessage must run first.
    /// </summary>
    private ModelLevelSimpleMessage message;
    public  CallBack_Void callback;

	/// <summary>
	/// 过关列表单个条目关卡信息
	/// </summary>
	/// <param name="msg">Message.</param>
    public void bindMessage(ModelLevelSimpleMessage msg)
    {
        message = msg;
        Flush();
    }

    public void Flush()
    {
        // Boss levels get a different background, and the level type is looked up by id from
        // ModelLevelManager rather than taken from the message.
        if (ModelLevelManager.instance.getModelLevelMessage(message.id).levelType == ModelLevelTpye.BOSS)
        {
            this.iconBack.spriteName = "gq_bossdi"; 
        }
        else
        {
            this.iconBack.spriteName = "gq_tubiaodi"; 
        }
        this.rewardIcon.SetActive(false);
        this.icon.spriteName = message.iconSpriteName;
        this.modelLevelMsessage.text = "第" + message.id + "关";
        this.target.text = message.target;
        this.physicalPoint.text = message.physicalConsumption.ToString();
        // The first starNumber slots are lit. With 3 slots and starNumber 2, slots 0 and 1 are lit
        // and slot 2 is dark; a starNumber above the slot count lights every slot.
        for (int i = 0; i < this.stars.Length; i++)
        {
            if (i < message.starNumber)
            {
                this.stars[i].spriteName = ConstType.LIANG_STAR;
            }
            else
            {
                this.stars[i].spriteName = ConstType.AN_STAR;
            }
        }
        if (message.starNumber > 0)
        {
            this.levelState.text = "[299A68]已完成[-]";
            // The outline colour matches the markup, since 0x29, 0x9A and 0x68 are 41, 154 and 104
            // out of 255; the next two states do the same for E0401C and 777777.
            this.levelState.effectColor = new Color(41f/255f,154f/255f,104f/255f);
        }
        else
        {
            if (message.isOpen)
            {
                this.levelState.text = "[E0401C]新目标[-]";
                this.levelState.effectColor = new Color(0.8784314f, 0.2509804f, 0.10980392f);
            }
            else
            {
                this.levelState.text = "[777777]未开启[-]";
                this.levelState.effectColor = new Color(0.46666667f, 0.46666667f, 0.46666667f);
            }
        }
		this.button.text = message.starNumber > 0 ? "再次挑战" : "挑战";
        this.button.name = message.id.ToString();
        // Only the level that NextChallengeLevel returns, and only while it has no stars, shows
        // the highlight and the new-task marker.
        if (message.id == ModelLevelCompleteManager.instance.NextChallengeLevel() && message.starNumber == 0)
        {
            hit.gameObject.SetActive(true);
            newTaskSprite.gameObject.SetActive(true);
        }
        else
        {
            hit.gameObject.SetActive(false);
            newTaskSprite.gameObject.SetActive(false);
        }
    }

	/// <summary>
	/// 点击挑战之后打开关卡信息界面
	/// </summary>
	/// <param name="obj">Object.</param>
    public void OnClickButton(GameObject obj)
    {
        // The id comes from the button name set in Flush; a non-numeric name throws.
        int id = obj.name.ToInt();
		//通过关卡标识设置信息
        ModelLevelManager.instance.CurLevelID = id;
        // getLevelShowMessage takes no id argument, so CurLevelID is assigned before it is called.
        ModelLevelShowMessage showMessage = ModelLevelManager.instance.getLevelShowMessage();
        //调用进入UI界面
        UIManager.instance.ShowPanel("ModelLevelShowPanel");
		//进行信息初始化
        UI_ModelLevelShowPanel.instance.message = showMessage;
        // The panel is shown before its static instance is used, then given the message and
        // refreshed.
        UI_ModelLevelShowPanel.instance.Flush();
    }

    /// <summary>
    /// The vertical position kept for SlideIn; each PlayAnima call overwrites it.
    /// </summary>
    private float yOffset = -1;

    // 竖直高度
    public void PlayAnima(int index, float yOffset, CallBack_Void call)
    {
        this.callback = call;
        this.yOffset = yOffset;
        // Started by name so it can be stopped by name; a hidden item is shown first, since a
        // coroutine cannot start on an inactive object.
        this.gameObject.SetActive(true);
        StartCoroutine("SlideIn", index);
    }

    IEnumerator SlideIn(int index)
    {
        yield return new WaitForSeconds(0.15f);
        TweenPosition tp = this.GetComponent<TweenPosition>();
        EventDelegate ed = new EventDelegate(this, "OnAnimaEnd");
        // Replaces the delegate of an earlier call, so a replayed slide still calls OnAnimaEnd
        // once.
        tp.onFinished.Clear();
        tp.onFinished.Add(ed);
        // The row moves from x 600 to x 0 at the stored height, and the delay staggers rows: index
        // 3 starts 0.3 s after the 0.15 s wait.
        tp.from = new Vector3(600, yOffset, 0);
        tp.to = new Vector3(0, yOffset, 0);
        tp.delay = 0.1f * index;
        // Resetting first makes a replay start from x 600 instead of from the tween's end state.
        tp.ResetToBeginning();
        this.gameObject.SetActive(true);
        tp.PlayForward();
    }

    public void OnAnimaEnd()
    {
        // No callback runs when PlayAnima was given null.
        if (this.callback != null)
        {
            callback();
        }
    }
}
