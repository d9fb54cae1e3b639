/*
 * Shows the failure panel for a level. Flush copies the target text and icon from a
 * GameOverMessage. The buttons either close the panel and report a zero-star result, continue the
 * game, or upgrade the player, each through the shared ModelLevelImpl. A static instance set in
 * Awake lets other code reach the panel, and its scale tweens are stopped and reset on enable and
 * before each button action.
 */
using UnityEngine;

public class UI_ModelLevelChanllegeFailedPanel : MonoBehaviour {
    public const string Name = "ModelLevelChanllegeFailedPanel";
    public Transform[] star;
    public UISprite levelIconSprite;
    public UILabel levelTarget;
    public TweenScale[] tweenScales;
    public GameOverMessage message;
    private static UI_ModelLevelChanllegeFailedPanel _instance;

    public void Flush() {
        this.levelTarget.text = message.target;
        this.levelIconSprite.spriteName = message.iconSprite;
    }

    /// <summary>
    /// CancelInvoke drops pending invokes on the tween, disabling it stops updates, and the scale
    /// is reset to one, so no tween leaves a widget partly scaled.
    /// </summary>
    private void StopTweenScales() {
        foreach (TweenScale tweenScale in tweenScales) {
            tweenScale.CancelInvoke();
            tweenScale.enabled = false;
            tweenScale.transform.localScale = Vector3.one;
        }
    }
    
    

    /// <summary>
    /// Hiding comes first, then the failure log, then the zero-star result; OnClose follows the
    /// same path.
    /// </summary>
    public void OnCloseFailedPanelAndShowResult() {
        //关闭面板
        UIManager.instance.HidePanel(UI_ModelLevelChanllegeFailedPanel.Name, false);
        //发送失败日志
        ModelLevelUIController.ModelLevelImpl.SendGameOverLog(false);
        ModelLevelUIController.ModelLevelImpl.ChallengeZeroStar();
    }

    void OnClose() {
        OnCloseFailedPanelAndShowResult();
    }
    public void OnClickContinue() {
        StopTweenScales();
        ModelLevelUIController.ModelLevelImpl.ContinueGame();
    }
    //点击升级进入升级面板
    public void OnClickUpdateButton() {
        StopTweenScales();

        ModelLevelUIController.ModelLevelImpl.UpdatePlayer(ModelLevelUIController.ModelLevelImpl.shouldShowHelp());

        // Only the second tween is restarted from its start, so tweenScales needs at least two
        // entries.
        tweenScales[1].ResetToBeginning();
        tweenScales[1].PlayForward();
    }

    void Awake() {
        _instance = this;
    }

    public static UI_ModelLevelChanllegeFailedPanel instance {
        get { return _instance; }
    }

    void OnEnable() {
        // The listener is added in OnEnable and removed in OnDisable, so only a visible panel
        // reacts to upgrade events.
        GameEventDispatcher.addListener("ItemUpgradeEvent", OnItemCountChangeEvent);
        this.StopTweenScales();
    }


    void OnDisable() {
        GameEventDispatcher.removeListener("ItemUpgradeEvent", OnItemCountChangeEvent);
    }

    public void OnItemCountChangeEvent(object sender, GameEvent evt) {
        int id = GameDataManager.getCurrentRoleId();
        Item currentItem = ItemManager.instance.GetItem(id);

        ItemUpgradeEvent info = (ItemUpgradeEvent)evt;
        if ((int)(info.itemId) == currentItem.itemId)
        {
        }
    }
}
