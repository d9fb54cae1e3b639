using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// The parts of the guess big-or-small screen that UIGuessMainPanel links: each sits on the
// object it describes and holds the links the panel reads.

public enum FivestarsDir
{
    Horizontally,
}

/// <summary>
/// The big or the small button. Placed before the Button on its object, so a tap records the
/// button as the panel's curbtn before the Button's onClick runs OnBigOrSmallClick.
/// </summary>
public class BigOrSmallButton : MonoBehaviour, IPointerClickHandler
{
    public GameObject ButtonObj;
    public Image EdgeSprite;//闪烁的边框
    public Image MainSprite;

    public void OnPointerClick(PointerEventData eventData)
    {
        UIGuessMainPanel.instance.curbtn = ButtonObj.GetComponent<Button>();
    }
}

public class GuessRewardInfo : MonoBehaviour
{
    public Text NumLabel;
    public Text RewardName;
    public Image RewardItem;
}

public class GuessCostInfo : MonoBehaviour
{
    public Image daibi_sprite;
    public Text daibi_num;
}

public class GuessTopInfo : MonoBehaviour
{
    public GuessCostInfo daibiInfo_1;//钻石
    public GuessCostInfo daibiInfo_2;//代币
}

public class GuessAlertPanel : MonoBehaviour
{
    public GameObject AlertPanelObj;
    public GuessAlertFirstLine FirstLine;
    public GameObject SecondLine_Exit;
    public GuessAlertLoseLine SecondLine_Lose;
    public GuessAlertHintLine HintLine;
}

public class GuessAlertFirstLine : MonoBehaviour
{
    public Text NeedStarNum;
    public Text RewardItemName;
}

public class GuessAlertLoseLine : MonoBehaviour
{
    public GameObject SecondLine_LoseObj;
    public Text ContinueNum;
    public Image daibi_Sprite;
}

public class GuessAlertHintLine : MonoBehaviour
{
    public Text SaveLabel;
    public Text NotSaveLabel;
}

public class GuessWinPanel : MonoBehaviour
{
    public GameObject BigWinPanelObj;
    public Image RewardItem_sprite;
    public Text RewardItemName;
}

public class GuessRefreshLine : MonoBehaviour
{
    public Text daibi_num;
}

/// <summary>
/// The broadcast line: UIGuessMainPanel shows the next line while BroadCastPanelObj is inactive;
/// this hides the panel once a line has shown for showTime seconds.
/// </summary>
public class GuessBroadCastPanel : MonoBehaviour
{
    public GameObject BroadCastPanelObj;
    public Text showInfo;
    public float showTime = 3;
    private float shownTime;

    void Update()
    {
        shownTime = BroadCastPanelObj.activeSelf ? shownTime + Time.deltaTime : 0;
        if (shownTime >= showTime)
        {
            BroadCastPanelObj.SetActive(false);
        }
    }
}
