using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The pieces of the guess big-or-small screen that UIGuessMainPanel links in its view.
/// </summary>
public enum FivestarsDir
{
    Horizontally,
    Vertically,
}

[System.Serializable]
public class BigOrSmallButton
{
    public GameObject ButtonObj;
    public Image EdgeSprite;//闪烁的边框
    public Image MainSprite;
}

[System.Serializable]
public class GuessRewardInfo
{
    public Text NumLabel;
    public Text RewardName;
    public Image RewardItem;
}

[System.Serializable]
public class GuessCostInfo
{
    public Image daibi_sprite;
    public Text daibi_num;
}

[System.Serializable]
public class GuessTopInfo
{
    public GuessCostInfo daibiInfo_1;//钻石
    public GuessCostInfo daibiInfo_2;//代币
}

[System.Serializable]
public class GuessAlertPanel
{
    [System.Serializable]
    public class AlertFirstLine
    {
        public Text NeedStarNum;
        public Text RewardItemName;
    }

    [System.Serializable]
    public class AlertLoseLine
    {
        public GameObject SecondLine_LoseObj;
        public Text ContinueNum;
        public Image daibi_Sprite;
    }

    [System.Serializable]
    public class AlertHintLine
    {
        public Text SaveLabel;
        public Text NotSaveLabel;
    }

    public GameObject AlertPanelObj;
    public AlertFirstLine FirstLine;
    public GameObject SecondLine_Exit;
    public AlertLoseLine SecondLine_Lose;
    public AlertHintLine HintLine;
}

[System.Serializable]
public class GuessWinPanel
{
    public GameObject BigWinPanelObj;
    public Image RewardItem_sprite;
    public Text RewardItemName;
}

[System.Serializable]
public class GuessRefreshLine
{
    public Text daibi_num;
}

[System.Serializable]
public class GuessBroadCastPanel
{
    public GameObject BroadCastPanelObj;
    public Text showInfo;
}
