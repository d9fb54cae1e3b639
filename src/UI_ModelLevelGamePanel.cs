/*
 * Drives the in-game HUD of a level. On enable it clears all state, fetches the level's game
 * message from ModelLevelManager and, unless a story panel shows first, calls Flush to draw the
 * stars and icon and start the target intro tweens, which HideTargetContent later collapses and
 * SetProcessTween follows by growing the progress bars. During play, changeUIShow, SetBossBlood
 * and SetCatchProcess only write target values, and Update eases the sliders toward them every
 * frame. GameDead, GameTimeOver and GameFinish hand result data to the resurrect or result panel.
 * The tween arrays cached by ResetAnima and the shared message must be set before any intro tween
 * plays.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
public class UI_ModelLevelGamePanel : MonoBehaviour
{
    //star index, which keeps track of the number of stars that have been achieved
    private int nowStar = 0;

    //last whole point value for which a reward tween was shown
    private int lastRewardPoint = 0;

    //It applies only in infinite levels and controls whether or not to show getreward, if there is a prize
    private bool shouldShowGetTween = false;

    private bool firstEnterGamePlay = true;

    //speed is the speed of progress bar in normalShow and TimeAdd level
    // speed = 1 in TimeAdd level
    // speed = 5 in the normalShow level
    private float speed = 5f;

    //bloodSpeed is the speed of progress bar in leveltype = killboss level
    //It just decrease the boss's blood 
    private float bloodSpeed = 5f;

    public const string Name = "ModelLevelGamePanel";
    public Transform target;
    public UISlider slider;
    public UILabel scorePoint;//Most UI shows, shows score, when the infinite levels e.g. The number of headphones levels, levels showed is how many headphones you take, when a limit-time level e.g. Run distance level, yes. It shows timing
    public UILabel timeLabel;
    public UISprite modelType;
    public UISprite modelTypeBack;//model type bg , For levelType = 2,3, it shows two imgs, the big one(modetypenormal) and the small one(modetypeback)
    public UISprite[] stars;
    public Transform nonTimePanel; // infinite levels group, Include: modelType(level icon left top); scorePoint(show score); make Circle 
    public Transform timePanel; // limit-time levels  Include: modelType(level icon left top of the screen); timeLabel( show the remaining time); MakeCircle
    public Transform getRewardInGameItem;//The reward in the underlying game,  For instance, 20x atlman
    public UISprite fadeInModelLevelSprite;
    public Transform leftTargetPanel;
    public UILabel bloodNum;
    public UISlider bloodSlider;
    public GameObject BossPanel;
    public GameObject catchPanel;
    public UISlider catchSlider;
    public UISprite roleAvatar;
    public GameObject modelTypeBac;
    public UILabel labTargetRemain;
    public UILabel desLabel;//Desdescription level
    public UISprite[] processSprite;
    public GameObject targetBac;
    public GameObject targetObj;
    public UISlider timeSlider;
    public GameObject leftTargetTween;
    /// <summary>
    /// Filled by ResetAnima from the TweenPosition components on leftTargetTween; index 0 plays in
    /// PlayTargetAnim1 and index 1 in HideTargetContent, so at least two are needed. rightTween
    /// follows the same rule.
    /// </summary>
    private TweenPosition[] leftTween;
    public GameObject rightTargetTween;
    private TweenPosition[] rightTween;
    public TweenPosition upTween;
    public TweenPosition downTween;
    /// <summary>
    /// Index 0 scales the icon in PlayTargetAnim1; index 1 is used by HideTargetContent and the
    /// modelTypeTween pulse.
    /// </summary>
    private TweenScale[] typeScaleTween;
    private TweenScale bacTween;

    /// <summary>
    /// Targets only: Update eases slider, bloodSlider and catchSlider toward these values, so
    /// callers never set the visible sliders directly.
    /// </summary>
    private float targetSliderValue;
    private float bloodPercent;
    private float catchSliderValue;

    /// <summary>
    /// Seconds HideTargetContent waits before collapsing the target intro.
    /// </summary>
    public float targetShowTime = 2f;

    /// <summary>
    /// Distance at which the catch bar reads empty; e.g. 50 with distance 20 gives (50 - 20) / 50 =
    /// 0.6.
    /// </summary>
    public float testMaxDistance = 50f;


    //For some maltipurpose controlling with isHideTarget
    private bool isHideTarget = false;

    /// <summary>
    /// Copied from the manager's level message in Flush and used as the full length of the time
    /// slider in changeUIShow.
    /// </summary>
    private int limitTime;

    private float remainDistance;

    public ModelLevelGameMessage message;

    /// <summary>
    /// Set in Awake, so instance is null until this panel has awoken once.
    /// </summary>
    private static UI_ModelLevelGamePanel _instance;

    /// <summary>
    /// Redraws from the current message and nowStar; ResetAnima must already have cached the tween
    /// arrays, since PlayTargetAnim1 indexes them.
    /// </summary>
    public void Flush()
    {
        limitTime = ModelLevelManager.instance.getModelLevelMessage().limitTime;
        InitLeftTarget();
        // TimeAdd levels ease the progress bar at rate 1, all others at 5 (see Update).
        speed = message.type == UIModeType.TimeAdd ? 1 : 5;
        modelType.spriteName = message.iconSpriteName;
        modelType.MakePixelPerfect();
        PlayTargetTween(false);
        PlayTargetAnim1();
        // Stars below nowStar are filled; of the empty ones, the last star uses its own sprite,
        // e.g. nowStar 1 of 3 gives filled, empty, last-empty.
        for (int i = 0; i < stars.Length; ++i)
        {
            if (i < nowStar)
            {
                stars[i].spriteName = "yx_xiaoxingxing";
            }
            else
            {
                if (i == stars.Length - 1)
                {
                    stars[i].spriteName = "yx_kongxingdi1";
                }
                else
                {
                    stars[i].spriteName = "yx_kongxingdi";
                }
            }
        }
    }

    /// <summary>
    /// The order matters: reset first so nowStar and the tweens are cleared, then fetch the next
    /// target and its reward pop-up, then redraw.
    /// </summary>
    public void ChangeTarget()
    {
        ResetValue();
        message = ModelLevelManager.instance.getModelLevelGameMessage(true);
        InitGetRewardTween();
        Flush();
    }

    /// <summary>
    /// Callback run once a story panel ends; KillEnemy levels skip Flush and only hide the icon
    /// backing.
    /// </summary>
    public void DoAfterStory()
    {
        if (message.levelType == LevelType.KillEnemy)
        {
            modelTypeBac.SetActive(false);
        }
        else
        {
            Flush();
        }
    }

    #region targetAnimation
    /// <summary>
    /// The first round of animation
    ///   at the start of the scene, enlarged big model bg and model type normal, center down, model Local Desgroup, miniaturize. Subset shows Desdescription level icon, placed leftTargetTween, rightTargetTween, placed retracted
    /// </summary>
    public void PlayTargetAnim1()
    {
        leftTargetTween.SetActive(true);
        rightTargetTween.SetActive(true);
        modelTypeBack.gameObject.SetActive(true);
        upTween.gameObject.SetActive(true);
        downTween.gameObject.SetActive(true);
        int star = ModelLevelManager.instance.getLevelStarNumer(ModelLevelManager.instance.CurLevelID);
        if (star < 3)
        {
            desLabel.text = message.targetDescriptions[0];
        }
        else
        {
            desLabel.text = message.targetDescriptions[0];
        }
        desLabel.gameObject.SetActive(true);
        modelType.gameObject.SetActive(true);
        // Re-read here because PlayTargetAnim1 can run via Flush before the scale tweens were
        // fetched for this icon.
        typeScaleTween = modelType.GetComponents<TweenScale>();
        leftTween[0].ResetToBeginning();
        leftTween[0].PlayForward();
        rightTween[0].ResetToBeginning();
        rightTween[0].PlayForward();
        upTween.ResetToBeginning();
        downTween.ResetToBeginning();
        upTween.PlayForward();
        downTween.PlayForward();
        typeScaleTween[0].ResetToBeginning();
        typeScaleTween[0].PlayForward();
        modelType.GetComponent<TweenPosition>().ResetToBeginning();
        modelType.GetComponent<TweenAlpha>().ResetToBeginning();
        modelType.GetComponent<TweenAlpha>().PlayForward();
        // The backing stays visible until HideTargetContent hides it after targetShowTime.
        targetBac.SetActive(true);
    }

    /// <summary>
    /// The second round of animation
    /// </summary>
    public void PlayTargetAnim2()
    {
        // The coroutine is started by name, so StopCoroutine("HideTargetContent") or
        // StopAllCoroutines in ResetValue can cancel it.
        targetObj.SetActive(true);
        StartCoroutine("HideTargetContent");
    }

    /// <summary>
    /// Third round of animation,Model Local Descmall bg with iconshow across the screen, placed retracted, a leftTargetTween, rightTargetTween, placed expanded
    /// </summary>
    public void PlayTargetAnim3()
    {
        // Bars grow in the coroutine while the two intro side panels are hidden at once.
        StartCoroutine("SetProcessTween");
        leftTargetTween.SetActive(false);
        rightTargetTween.SetActive(false);
    }

    /// <summary>
    /// Pulse played after each reward popup: the icon shrinks while its backing grows, then after
    /// 0.2 s both reverse.
    /// </summary>
    IEnumerator modelTypeTween()
    {
        typeScaleTween[1].PlayReverse();
        bacTween.PlayForward();
        yield return new WaitForSeconds(0.2f);
        typeScaleTween[1].PlayForward();
        bacTween.PlayReverse();
    }

    /// <summary>
    /// Runs targetShowTime after PlayTargetAnim2; if HideNormalModel set isHideTarget meanwhile,
    /// only the backing is hidden and the flag cleared, skipping the collapse tweens.
    /// </summary>
    IEnumerator HideTargetContent()
    {
        yield return new WaitForSeconds(targetShowTime);
        if (isHideTarget)
        {
            modelTypeBac.SetActive(false);
            isHideTarget = false;
        }
        else
        {
            modelType.GetComponent<TweenPosition>().PlayForward();
            desLabel.gameObject.SetActive(false);
            targetObj.SetActive(false);
            targetBac.SetActive(false);
            leftTween[1].ResetToBeginning();
            leftTween[1].PlayForward();
            rightTween[1].ResetToBeginning();
            rightTween[1].PlayForward();
            typeScaleTween[1].ResetToBeginning();
            typeScaleTween[1].PlayForward();
            upTween.PlayReverse();
            downTween.PlayReverse();
        }
    }
    #endregion

    /// <summary>
    /// Called with the current point value during play; spawns reward popups, updates score or
    /// timer text, bar target, stars and the left target panel.
    /// </summary>
    public void changeUIShow(float point)
    {
        PlayGetRewardTween(point);
        if (message.type == UIModeType.TimeLimit)
        {
            // Counts down from starConditions[0] in hundredths: condition 90, point 12.345 gives
            // 9000 - 1234 = 7766, so 1 minute, 17 s, 66 hundredths, shown as "1分17秒66"; negative
            // time clamps to zero.
            int time = message.starConditions[0] * 100 - (int)(point * 100f);
            time = time < 0 ? 0 : time;
            int minute = time / (60 * 100);
            time = time % (60 * 100);
            int second = time / 100;
            int milSecond = time % 100;
            timeLabel.text = minute + "分" + second.ToString("d2") + "秒" + milSecond.ToString("d2");
            // Fraction of limitTime still left, e.g. point 12.345 of 90 gives about 0.863.
            timeSlider.value = 1 - point / (float)limitTime;
        }
        else
        {
            // Clamped to the last star condition so the score and bar never pass the top target.
            int pointInt = (int)point;
            if (pointInt > message.starConditions[message.starConditions.Length - 1])
            {
                pointInt = message.starConditions[message.starConditions.Length - 1];
            }


            if (message.type == UIModeType.NormalShow)
            {
                scorePoint.text = pointInt + message.unit;
            }
            else
            {
                // TimeAdd shows seconds as minutes and seconds, e.g. 125 becomes "2分5秒".
                scorePoint.text = (pointInt / 60) + "分" + (pointInt % 60) + "秒";
            }
            getSliderValue(pointInt);
            // At most one star is earned per call, even if point passes two thresholds; later
            // calls catch up. The bar value was computed above with the old nowStar.
            if (nowStar <= 2 && point >= message.starConditions[nowStar])
            {
                if (nowStar == 2)
                {
                    stars[nowStar].spriteName = "yx_xiaoxingxing";
                }
                else
                {
                    stars[nowStar].spriteName = "yx_xiaoxingxing";
                }
                nowStar++;
                if (nowStar >= stars.Length)
                    PlayTargetTween(true);
                else
                    PlayTargetTween(false);
            }
        }
        // Level type 4 shows distance left to the last condition, e.g. 500 - 320 = 180 plus the
        // unit.
        if (ModelLevelManager.instance.getModelLevelMessage().levelType == 4)
        {
            remainDistance = message.starConditions[message.starConditions.Length - 1] - (int)point;
            if (remainDistance < 0)
            {
                remainDistance = 0;
            }
            labTargetRemain.text = remainDistance + message.unit;
            if (nowStar >= message.starConditions.Length)
            {
                leftTargetPanel.GetComponent<TweenPosition>().PlayReverse();
            }
        }
        else if (ModelLevelManager.instance.getModelLevelMessage().levelType == 5)
        {
            if (nowStar >= message.starConditions.Length)
            {
                leftTargetPanel.GetComponent<TweenPosition>().PlayReverse();
            }
            // Type 5 shows seconds left to the next star: condition 60, point 42.5 gives 17.5,
            // shown as "17秒50"; once every star is earned it reads zero.
            var curStarConditon = nowStar < message.starConditions.Length ? message.starConditions[nowStar] - point : 0;
            var curStarConConvert = "" + (int)curStarConditon + "秒" + (int)((curStarConditon - (int)curStarConditon) * 100);
            labTargetRemain.text = curStarConConvert;
        }
    }

    /// <summary>
    /// Maps point onto a bar where each star band is 0.33 wide: with conditions {10,20,30}, nowStar
    /// 0 and point 5 give 0.165; nowStar 1 and point 15 give 0.33 * (1 + 5/10) = 0.495; reaching 30
    /// or more gives 1.
    /// </summary>
    private void getSliderValue(int point)
    {
        float percent;
        if (nowStar == 0)
        {
            float percentInRange = (float)point / message.starConditions[0];
            percent = percentInRange * 0.33f;
        }
        else
        {
            if (point >= message.starConditions[message.starConditions.Length - 1])
            {
                percent = 1f;
            }
            else
            {
                percent = 0.33f * (nowStar + (float)(point - message.starConditions[nowStar - 1]) / (message.starConditions[nowStar] - message.starConditions[nowStar - 1]));
            }
        }
        if (point >= message.starConditions[message.starConditions.Length - 1])
        {
            percent = 1f;
        }
        targetSliderValue = percent;
    }

    private void PlayTargetTween(bool isEnd)
    {
    }

    public void PlayTargetTweenPart2()
    {
    }

    public void ResetTargetTween()
    {
    }

    /// <summary>
    /// The manager builds the failure data from point; the resurrect UI is shown first and then
    /// given that data.
    /// </summary>
    public void GameDead(int point)
    {
        bool passed = !ModelLevelManager.instance.isChallegeFail(point);
        ChallengeFailedResultMessage data = ModelLevelManager.instance.challengeFailed(point);
        ModelLevelUIController.ModelLevelImpl.ShowResurrectUI();
        ModelLevelUIController.ModelLevelImpl.SetResurrectMessage(data);

    }


    /// <summary>
    /// Set boss's blood, Within range of the blood length(the same as the boss) Sporadic display blood, length is getting shorter, which is sporadic bloody shows length is getting shorter
    /// </summary>
    /// <param name="curBlood"></param>
    /// <param name="maxBlood"></param>
    public void SetBossBlood(float curBlood, float maxBlood)
    {
        // At zero blood the counter reads zero, the target drops to 0 and bloodSpeed rises to 10
        // so the bar drains faster.
        if (curBlood <= 0)
        {
            scorePoint.text = "1/1";
            bloodNum.text = "" + 0;
            bloodPercent = 0f;
            bloodSpeed = 10;
        }
        else
        {
            if (!bloodNum.gameObject.active)
            {
                bloodNum.gameObject.SetActive(true);
            }
            bloodNum.text = (int)curBlood + "/" + (int)maxBlood;
            // e.g. 250 of 1000 shows "250/1000" and sets the bar target to 0.25.
            bloodPercent = curBlood / maxBlood;
        }
    }


    /// <summary>
    /// Catch the progress of the target display level
    /// </summary>
    /// <param name="distance"></param>
    public void SetCatchProcess(int distance)
    {
        if (distance <= 0)
        {
            scorePoint.text = "1/1";
        }
        // A distance at or above testMaxDistance makes the value zero or less and hides the catch
        // bar.
        catchSliderValue = (testMaxDistance - distance) / testMaxDistance;
        catchSlider.gameObject.SetActive(catchSliderValue > 0);
    }

    /// <summary>
    /// Picks the timer or score panel from the level's UI type; in TimeLimit mode boss and catch
    /// levels also show their own panel, the catch one with the current role's avatar.
    /// </summary>
    IEnumerator SetProcessTween()
    {
        if (message.type != UIModeType.TimeLimit)
        {
            timePanel.gameObject.SetActive(false);
            nonTimePanel.gameObject.SetActive(true);
        }
        else
        {
            timePanel.gameObject.SetActive(true);
            nonTimePanel.gameObject.SetActive(false);
            switch (message.levelType)
            {
                case LevelType.KillBoss:
                    BossPanel.SetActive(true);
                    break;
                case LevelType.CatchNPC:
                case LevelType.CatchRide:
                    catchPanel.SetActive(true);
                    roleAvatar.spriteName = ItemManager.instance.GetItem(GameDataManager.getCurrentRoleId()).spriteName;
                    break;
            }
        }

        // Widens every process sprite by deltaTime * 400 pixels per frame until past 423; at 60
        // fps that is 6 px a frame, about 71 frames.
        for (int i = 0; ; )
        {
            for (int j = 0; j < processSprite.Length; ++j)
            {
                processSprite[j].width = i;
            }
            i += (int)(Time.deltaTime * 400);
            yield return null;
            if (i > 423)
            {
                break;
            }
        }
    }

    /// <summary>
    /// TimeLimit levels pass 0 to the reward calculation, other levels pass point; both close this
    /// panel and show the result panel.
    /// </summary>
    public void GameTimeOver(int point)
    {
        GameOverMessage gameOverMessage;
        if (message.type == UIModeType.TimeLimit)
        {
            gameOverMessage = ModelLevelManager.instance.gameOverAndGetReward(0);
            UIManager.instance.HidePanel(Name, false);
            UIManager.instance.ShowPanel("ModelLevelResultPanel", default(PanelLayer));
            UI_ModelLevelResultPanel.instance.message = gameOverMessage;
            // The result panel's message is assigned before Flush so it draws this round's data.
            UI_ModelLevelResultPanel.instance.Flush();
        }
        else
        {
            gameOverMessage = ModelLevelManager.instance.gameOverAndGetReward(point);
            if (gameOverMessage.starNumber > 0)
            {
                UIManager.instance.HidePanel(Name, false);
                UIManager.instance.ShowPanel("ModelLevelResultPanel", default(PanelLayer));
                UI_ModelLevelResultPanel.instance.message = gameOverMessage;
                UI_ModelLevelResultPanel.instance.Flush();
            }
            else
            {
                UIManager.instance.HidePanel(Name, false);
                UIManager.instance.ShowPanel("ModelLevelResultPanel", default(PanelLayer));
                UI_ModelLevelResultPanel.instance.message = gameOverMessage;
                UI_ModelLevelResultPanel.instance.Flush();
            }
        }
    }

    /// <summary>
    /// Unlike GameTimeOver, this panel stays shown beneath the result panel.
    /// </summary>
    public void GameFinish(int time)
    {
        GameOverMessage gameOverMessage;
        if (message.type == UIModeType.TimeLimit)
        {
            gameOverMessage = ModelLevelManager.instance.gameOverAndGetReward(time);
        }
        else
        {
            gameOverMessage = ModelLevelManager.instance.gameOverAndGetReward(time);
        }
        UIManager.instance.ShowPanel("ModelLevelResultPanel", default(PanelLayer));
        UI_ModelLevelResultPanel.instance.message = gameOverMessage;
        UI_ModelLevelResultPanel.instance.Flush();
    }


    /// <summary>
    /// Initialize UI from scratch
    /// </summary>
    public void ResetValue()
    {
        slider.value = 0;
        targetSliderValue = 0;
        nowStar = 0;
        for (int i = 0; i < stars.Length; ++i)
        {
            if (i == stars.Length - 1)
            {
                stars[i].spriteName = "yx_kongxingdi1";
            }
            else
            {
                stars[i].spriteName = "yx_kongxingdi";
            }
        }
        for (int a = 0; a < processSprite.Length; ++a)
        {
            processSprite[a].width = 0;
        }
        modelTypeBac.SetActive(true);
        lastRewardPoint = 0;
        shouldShowGetTween = false;
        firstEnterGamePlay = true;
        modelType.gameObject.UIResetActive(false);

        timePanel.gameObject.UIResetActive(false);
        nonTimePanel.gameObject.UIResetActive(false);
        catchPanel.UIResetActive(false);

        BossPanel.UIResetActive(false);


        modelTypeBack.gameObject.UIResetActive(false);
        bloodNum.gameObject.UIResetActive(false);
        bloodSlider.value = 1f;
        catchSlider.value = 0.1f;
        scorePoint.text = "0/1";
        // Stops HideTargetContent and SetProcessTween so a pending coroutine cannot change the
        // freshly reset UI.
        StopAllCoroutines();
        bloodPercent = 1f;
        bloodSpeed = 5f;
        // Also caches the tween arrays that Flush and the intro animations index.
        ResetAnima();
    }



    /// <summary>
    /// Animation state to zero, optional
    /// </summary>
    public void ResetAnima()
    {
        // Caches tween components each reset, then rewinds and disables the first-round tweens so
        // the intro restarts from its start state.
        bacTween = modelTypeBack.GetComponent<TweenScale>();
        leftTween = leftTargetTween.GetComponents<TweenPosition>();
        rightTween = rightTargetTween.GetComponents<TweenPosition>();
        typeScaleTween = modelType.GetComponents<TweenScale>();

        upTween.ResetToBeginning();
        upTween.enabled = false;

        downTween.ResetToBeginning();
        downTween.enabled = false;
        downTween.gameObject.SetActive(false);
        upTween.gameObject.SetActive(false);

        bacTween.enabled = false;
        bacTween.ResetToBeginning();

        modelType.GetComponent<TweenPosition>().ResetToBeginning();

        typeScaleTween[0].ResetToBeginning();
        typeScaleTween[0].enabled = false;

        leftTween[0].ResetToBeginning();
        leftTween[0].enabled = false;

        rightTween[0].ResetToBeginning();
        rightTween[0].enabled = false;
    }

    /// <summary>
    /// Caches the side-panel tweens and rewinds the top and bottom bars without touching the icon
    /// tweens.
    /// </summary>
    public void ResetTargetAni()
    {
        bacTween = modelTypeBack.GetComponent<TweenScale>();
        leftTween = leftTargetTween.GetComponents<TweenPosition>();
        rightTween = rightTargetTween.GetComponents<TweenPosition>();
        upTween.ResetToBeginning();
        downTween.ResetToBeginning();
        downTween.gameObject.SetActive(false);
        upTween.gameObject.SetActive(false);
    }

    public void playFirstEnterTweenShow()
    {

    }

    IEnumerator showModelTypeEnterGameTween()
    {
        yield return null;
    }

    #region OtherShow
    /// <summary>
    /// Enables popups only when the message names a reward icon; the popup's flight duration
    /// shrinks as the top star condition grows.
    /// </summary>
    private void InitGetRewardTween()
    {
        if (!(message.gameRewardTweenIconSpriteName == "" || message.gameRewardTweenIconSpriteName == null))
        {
            shouldShowGetTween = true;
            getRewardInGameItem.GetComponent<UISprite>().spriteName = message.gameRewardTweenIconSpriteName;
            // Above 200 it is 0.3 s, below 30 it is 0.7 s, else linear: a top condition of 100
            // gives -0.24 + 0.772 = 0.532 s.
            if (message.starConditions[message.starConditions.Length - 1] > 200)
            {
                getRewardInGameItem.GetComponent<TweenPosition>().duration = 0.3f;
            }
            else if (message.starConditions[message.starConditions.Length - 1] < 30)
            {
                getRewardInGameItem.GetComponent<TweenPosition>().duration = 0.7f;
            }
            else
            {
                getRewardInGameItem.GetComponent<TweenPosition>().duration
                = -0.0024f * message.starConditions[message.starConditions.Length - 1] + 0.772f;
            }
        }
    }

    /// <summary>
    /// Only level types 4 and 5 get the left target panel, each with its own label sprite; others
    /// hide it.
    /// </summary>
    private void InitLeftTarget()
    {
        //Distance mainly
        if (ModelLevelManager.instance.getModelLevelMessage().levelType == 4)
        {
            leftTargetPanel.Find("des").GetComponent<UISprite>().spriteName = "gq_julizhongdiantext";
            // Snapped to the tween's end position before PlayForward.
            leftTargetPanel.localPosition = leftTargetPanel.GetComponent<TweenPosition>().to;
            leftTargetPanel.gameObject.SetActive(true);
            leftTargetPanel.GetComponent<TweenPosition>().PlayForward();
        }
        //Time is mainly
        else if (ModelLevelManager.instance.getModelLevelMessage().levelType == 5)
        {
            leftTargetPanel.Find("des").GetComponent<UISprite>().spriteName = "gq_jixujianchitext";
            leftTargetPanel.localPosition = leftTargetPanel.GetComponent<TweenPosition>().to;
            leftTargetPanel.gameObject.SetActive(true);
            leftTargetPanel.GetComponent<TweenPosition>().PlayForward();
        }
        else
        {
            leftTargetPanel.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Sets the flag read by a pending HideTargetContent so it hides the backing instead of
    /// collapsing the intro.
    /// </summary>
    public void HideNormalModel()
    {
        isHideTarget = true;
        modelTypeBac.SetActive(false);
    }
    #endregion

    /// <summary>
    /// Each slider moves a deltaTime * speed share of the gap per frame, so it approaches its
    /// target smoothly; the progress bar stays hidden while its target is zero.
    /// </summary>
    void Update()
    {
        slider.gameObject.SetActive(targetSliderValue > 0);
        slider.value = Mathf.Lerp(slider.value, targetSliderValue, Time.deltaTime * speed);
        bloodSlider.value = Mathf.Lerp(bloodSlider.value, bloodPercent, Time.deltaTime * bloodSpeed);
        catchSlider.value = Mathf.Lerp(catchSlider.value, catchSliderValue, Time.deltaTime * speed);
    }

    /// <summary>
    /// Reset runs before the message is fetched so no state from a previous level remains;
    /// DoAfterStory is passed as the callback, and when the call returns false the same KillEnemy
    /// or Flush choice is made at once.
    /// </summary>
    void OnEnable()
    {
        leftTargetPanel.gameObject.SetActive(false);
        ResetValue();
        message = ModelLevelManager.instance.getModelLevelGameMessage(false);
        InitGetRewardTween();
        if (!StoryManager.instance.IsShowStoryPanelBegin(DoAfterStory))
        {
            if (message.levelType == LevelType.KillEnemy)
            {
                modelTypeBac.SetActive(false);
            }
            else
            {
                Flush();
            }
        }
    }

    /// <summary>
    /// Clears state and coroutines so a hidden panel leaves no tween or bar running.
    /// </summary>
    void OnDisable()
    {
        ResetValue();
    }

    /// <summary>
    /// Hands closing to the controller's GamePanelOnClose.
    /// </summary>
    void OnClose()
    {
        ModelLevelUIController.ModelLevelImpl.GamePanelOnClose();
    }

    /// <summary>
    /// Spawns a popup only when the whole point value rises past the last one shown, e.g. 3 to 7 in
    /// one call gives one popup.
    /// </summary>
    private void PlayGetRewardTween(float point)
    {
        if (shouldShowGetTween && (int)point > lastRewardPoint)
        {
            lastRewardPoint = (int)point;
            // The popup is a clone of getRewardInGameItem added under this panel, starting at (0,
            // -250).
            GameObject rewardPopup = NGUITools.AddChild(gameObject, getRewardInGameItem.gameObject);
            rewardPopup.transform.localPosition = new Vector3(0f, -250f, 0f);
            TweenPosition tween = rewardPopup.GetComponent<TweenPosition>();
            tween.ResetToBeginning();
            rewardPopup.SetActive(true);
            tween.PlayForward();
        }
    }

    /// <summary>
    /// Destroys the finished popup and pulses the level icon.
    /// </summary>
    public void GetRewardTweenFinish(GameObject rewardPopup)
    {
        GameObject.Destroy(rewardPopup);
        StartCoroutine(modelTypeTween());
    }

    void Awake()
    {
        _instance = this;
    }

    public static UI_ModelLevelGamePanel instance
    {
        get
        {
            return _instance;
        }
    }
}
