/*
 * Plays a story as typed pages, with a speaker on the left and one on the right taking turns.
 * Refresh starts at the first line and pauses the level game. Each tap while canTouch is set calls
 * RefreshNextTalk, which shows the next page of the current line or moves to the next line.
 * ShowTalk then types the page one character at a time and sets canTouch again when done. After
 * the last line, ShowNextRole resumes the game, runs StoryManager's callback and hides the panel.
 */
using UnityEngine;
using System.Collections;

public class StoryPanel : MonoBehaviour 
{
    public const string Name = "StoryPanel";
    public static StoryPanel instance;
	public float waitTime = 0.1f;
    private StoryClass thisStory;
    private bool canTouch = true;
    public StoryItem leftItem;
    public StoryItem rightItem;
    public UILabel talkLabel;
    public UISprite endSprite;

    public UILabel talkLabel2;
    public UISprite endSprite2;
    private string talkString;
    public float labelWaitTime = 0.1f;

    private bool isPause = false;
    private bool isBreak = false;
    public GameObject name1;
    public GameObject name2;
	void Awake ()
    {
        instance = this;
    }

    /// <summary>
    /// A tap while a page is typing only asks ShowTalk to finish it at once. A tap after typing
    /// moves on.
    /// </summary>
    void Update()
    {
        if (canTouch)
        {
            if (Input.GetMouseButtonDown(0))
            {
                RefreshNextTalk();
            }
        }
        else
        {
            if (Input.GetMouseButtonDown(0))
            {
                isBreak = true;
            }
        }
    }
    /// <summary>
    /// 刷新一个剧情
    /// </summary>
    public void Refresh(StoryClass sc) 
    {
        talkIndex = 0;
        thisStory = sc;
        RefreshNextTalk();
        // The game is paused only while the level game panel exists.
        if (UI_ModelLevelGamePanel.instance != null)
        {
            ModelLevelUIController.ModelLevelImpl.PauseGame();
        }
    }
    /// <summary>
    /// 刷新下一个对话
    /// </summary>
    public void RefreshNextTalk()
    {
        canTouch = false;
        // On the very first page the first speaker still has to be brought in.
        if (conIndex == 0 && talkIndex == 0)
        {
            ShowNextRole();
        }
        // Example with lines "a#b" and "c": the taps show a, then b. The next tap fails this
        // check, moves talkIndex to 1 and shows c on the right. One more tap moves talkIndex to 2,
        // which closes the panel.
        if (conIndex < thisStory.contentArry[talkIndex].contentArr.Length)
        {
            ShowTalkLabel(thisStory.contentArry[talkIndex].contentArr[conIndex]);
        }
        else
        {
            talkIndex++;
            conIndex = 0;
            ShowNextRole();
            if (talkIndex < thisStory.contentArry.Length)
            {
                ShowTalkLabel(thisStory.contentArry[talkIndex].contentArr[conIndex]);
            }
        }
    }

    void ShowTalkLabel(string content,int soundId=0)
    {
        // conIndex goes up before typing starts, so ShowTalk reads the current page's sound at
        // conIndex - 1.
        conIndex++;
        endSprite.gameObject.SetActive(false);
        endSprite2.gameObject.SetActive(false);
        talkLabel.text = "";
        talkLabel2.text = "";
        talkString = content;
        StartCoroutine("ShowTalk");
    }

    IEnumerator ShowTalk()
    {
        char[] labelArry = talkString.ToCharArray();
        bool isLeft;
        // Even line indexes speak on the left and odd ones on the right, the same as in
        // ShowNextRole.
        if (talkIndex % 2 == 0)
        {
            isLeft = true;
        }
        else
        {
            isLeft = false;
        }
        name1.SetActive(isLeft);
        name2.SetActive(!isLeft);
        string[] soundStr = thisStory.contentArry[talkIndex].soundArry;
        int id = 0;
        // A page without its own sound entry logs an error and plays id 0.
        if (conIndex <= soundStr.Length)
        {
            id = int.Parse(soundStr[conIndex - 1]);
        }
        else
        {
            Debug.LogError("这个声音配少了");
        }
        // WaitForSeconds uses scaled time, so these waits depend on Time.timeScale.
        yield return new WaitForSeconds(labelWaitTime);
        ModelLevelUIController.ModelLevelImpl.PlayStorySound(id);
        for (int charIndex = 0; charIndex < labelArry.Length; charIndex++)
        {
            if (isLeft)
            {
                // A skip tap fills in the whole page and stops typing.
                if (isBreak)
                {
                    isBreak = false;
                    talkLabel.text = talkString;
                    break;
                }
                else
                {
                    talkLabel.text += labelArry[charIndex];
                }
            }
            else
            {
                if (isBreak)
                {
                    isBreak = false;
                    talkLabel2.text = talkString;
                    break;
                }
                else
                {
                    talkLabel2.text += labelArry[charIndex];
                }
            }
            yield return new WaitForSeconds(waitTime);
        }
        endSprite.gameObject.SetActive(isLeft);
        endSprite2.gameObject.SetActive(!isLeft);
        yield return new WaitForSeconds(0.1f);
        // The short delay after typing keeps one tap from skipping the text and advancing in the
        // same frame. A tap in it is dropped, so the next line still types out.
        isBreak = false;
        canTouch = true;
    }
    public void ShowNextRole()
    {
        if (talkIndex == 0)
        {
            leftItem.Init(thisStory.contentArry[talkIndex]);
        }
        else if (talkIndex < thisStory.contentArry.Length)
        {
            if (talkIndex % 2 == 0)
            {
                rightItem.PlayBack();
                leftItem.Init(thisStory.contentArry[talkIndex]);
            }
            else
            {
                leftItem.PlayBack();
                rightItem.Init(thisStory.contentArry[talkIndex]);
            }
        }
        else
        {
            GameObject panel = UIManager.instance.GetPanel("ModelLevelGamePanel");
            if (panel != null && panel.activeSelf)
            {
                ModelLevelUIController.ModelLevelImpl.ResumeGame();
            }
            // The time scale is set back to 1 whether or not the game panel was resumed.
            Time.timeScale = 1;
            StoryManager.instance.DoCallBack();
            UIManager.instance.HidePanel(StoryPanel.Name, true);
        }

    }
    /// <summary>
    /// talkIndex is the speaker line, and conIndex is how many pages of that line have been shown.
    /// </summary>
    int talkIndex = 0; //起始位置
    int conIndex = 0;
    public void ResetTouch()
    {

    }

    public void MoveOver()
    {
        // Acts only when talkIndex is past the number of lines.
        if (talkIndex > thisStory.contentArry.Length)
        {
            isPause = false;
            Time.timeScale = 1;
            StoryManager.instance.DoCallBack();
            UIManager.instance.HidePanel(StoryPanel.Name, true);
        }
    }
}
