/*
 * Turns one row of the story table into spoken lines. StoryConfig holds the raw text columns. The
 * StoryClass constructor splits them into one TalkContent per speaker line, and each TalkContent
 * splits its own text and sounds again into pages.
 */
using System;
using UnityEngine;
/// <summary>
/// 剧情实体
/// </summary>
public class StoryClass
{
    public int levelId;
    public int storyPosition;
    public TalkContent[] contentArry;
    /// <summary>
    /// Contents, offsets and sounds split on '_', but icons and role names split on ','. Entry i of
    /// each forms line i. Example: storyContent "a_b", storyIcon "1,2", RoleName "0,0", offset
    /// "0_0" and sounds "1_2" give two lines.
    /// </summary>
    public StoryClass(StoryConfig config)
    {
        this.levelId = config.levelID;
        this.storyPosition = config.storyPosition;
        string[] contents = config.storyContent.Split('_');
        string[] icons = config.storyIcon.Split(',');
        string[] roleNames = config.RoleName.Split(',');
        string[] offsets = config.offset.Split('_');
        string[] sounds = config.sounds.Split('_');
        // The counts are checked in this order and only the first mismatch is logged. On any
        // mismatch contentArry stays null.
        if (contents.Length == icons.Length)
        {
            if (offsets.Length == icons.Length)
            {
                if (offsets.Length == sounds.Length)
                {
                    if (sounds.Length == roleNames.Length)
                    {
                        contentArry = new TalkContent[offsets.Length];
                        for (int i = 0; i < offsets.Length; i++)
                        {
                            contentArry[i] = new TalkContent(contents[i], icons[i], offsets[i], sounds[i],roleNames[i]);
                        }
                    }
                    else
                    {
                        Debug.LogError("剧情配置表 内容数量错了 是第" + this.levelId + "关位置" + this.storyPosition + "的数据 人物名字");
                    }
                }
                else
                {
                    Debug.LogError("剧情配置表 内容数量错了 是第" + this.levelId + "关位置" + this.storyPosition + "的数据 声音");
                }
            }
            else
            {
                Debug.LogError("剧情配置表 内容数量错了 是第" + this.levelId + "关位置" + this.storyPosition + "的数据 上下位置");
            }
        }
        else
        {
            Debug.LogError("剧情配置表 内容数量错了 是第" + this.levelId + "关位置" + this.storyPosition + "的数据 内容和头像");
        }
    }
}

/// <summary>
/// Each string column holds several entries, one per speaker line, in the format the StoryClass
/// constructor splits.
/// </summary>
public class StoryConfig
{
    public int levelID;
    public int storyPosition;
    public string storyContent;
    public string storyIcon;
    public string RoleName;
    public string offset;
    public string sounds;
}

/// <summary>
/// 对话内容
/// </summary>
public class TalkContent
{
    public string content; //这个谈话的内容
    public string iconSprite;//这个谈话的图标
    public string RoleName;//角色名
    public float offset;//相对坐标中心的位置
    public int soundId;//语音ID
    public string[] contentArr;
    public string[] soundArry;
    /// <summary>
    /// Example: content "hi#bye" with sounds "3#4" gives two pages and soundId 3. float.Parse and
    /// int.Parse throw on text that is not a number, so one bad offset or sound breaks the whole
    /// story.
    /// </summary>
    public TalkContent(string content, string icon, string offset, string sounds,string roleName)
    {
        this.content = content;
        this.contentArr = content.Split('#');

        this.iconSprite = icon;

        this.offset = float.Parse(offset);
        this.soundArry = sounds.Split('#');
        this.soundId = int.Parse(soundArry[0]);

        this.RoleName = roleName;
    }

}
