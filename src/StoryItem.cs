/*
 * Shows one speaker's portrait and name and slides them in with the first TweenPosition on the
 * object.
 */
using UnityEngine;
using System.Collections;

public class StoryItem : MonoBehaviour 
{

    public UISprite icon;
    public UILabel nameLabel;
    public TalkContent talk;
    TweenPosition[] tps;
    /// <summary>
    /// An iconSprite or RoleName of "0" means the player's current role, looked up through
    /// GameDataManager and ItemManager. The object needs at least one TweenPosition or tps[0]
    /// throws.
    /// </summary>
    public void Init(TalkContent tc)
    {
        nameLabel.gameObject.SetActive(true);

        int roleId = GameDataManager.getVali(G_DataType.Role, false);
        Item item = ItemManager.instance.GetItem(roleId);
        tps = gameObject.GetComponents<TweenPosition>();
        if (tc.iconSprite == "0")
        {
            icon.spriteName = RoleManager.instance.GetHalfBodySprite(item.itemId);
        }
        else
        {
            icon.spriteName = tc.iconSprite;
        }
        icon.MakePixelPerfect();
        if (tc.RoleName == "0")
        {
            nameLabel.text = item.name;
        }
        else
        {
            nameLabel.text = tc.RoleName;
        }
        
        tps[0].ResetToBeginning();
        tps[0].PlayForward();
    }

    /// <summary>
    /// Returns the tween to its start without playing it.
    /// </summary>
    public void PlayBack()
    {
        tps[0].ResetToBeginning();
    }

    public void InitTween()
    {
        tps = gameObject.GetComponents<TweenPosition>();
    }

    /// <summary>
    /// Runs Init with the talk set in the inspector.
    /// </summary>
    [ContextMenu("测试动画")]
    public void TestTween()
    {
        Init(talk);
    }


    IEnumerator PlayReverse()
    {
        yield return null;
    }
}
