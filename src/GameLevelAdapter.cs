/*
 * Adapts a list of level messages to a grid list. OnItem binds the message at a data index onto
 * the UI_LevelItem of a view slot. Until initialization finishes, each bind starts an entry
 * animation and is counted. onAnimaEvent counts the animations down, and at zero it marks
 * initialization done and sets isDirty through OnNotify. Binds after that switch the item's
 * TweenPosition off instead of animating.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class ListAdapter
{
    /// <summary>
    /// Set by OnNotify; nothing in this class resets it.
    /// </summary>
    public bool isDirty = false;
    public abstract void OnItem(int index, int viewIndex, GameObject obj);

    public abstract int getCount();

    public abstract object getItem(int index);

    public abstract GameObject getGameObejct(int index);

    public void OnNotify()
    {
        isDirty = true;
    }
    /// <summary>
    /// Base default is true; GameLevelAdapter overrides this to report whether its entry animations
    /// have finished.
    /// </summary>
    public virtual bool isInitFinish() { return true; }
    protected ListAdapter() { }
}
/// <summary>
/// Binds level messages to list items. scripts caches the UI_LevelItem for each view slot; boundItems
/// maps a data index to the item last bound to it, so getGameObejct returns null for indexes never
/// bound.
/// </summary>
public class GameLevelAdapter : ListAdapter
{
    public List<ModelLevelSimpleMessage> messages;
    Dictionary<int, UI_LevelItem> scripts = new Dictionary<int, UI_LevelItem>();
    Dictionary<int, UI_LevelItem> boundItems = new Dictionary<int, UI_LevelItem>();
    UI_LevelItem levelItem;
    CustomGrid mGrid;
    int animaCount = 0;
    bool isInit = false;
    public GameLevelAdapter(List<ModelLevelSimpleMessage> messages,CustomGrid grid)
    {
        mGrid = grid;
        this.messages = messages;
    }

    public override void OnItem(int index, int viewIndex, GameObject obj)
    {
        // The component is looked up once per view slot, and later binds to the same viewIndex
        // reuse the cached one.
        if (scripts.ContainsKey(viewIndex))
        {
            levelItem = scripts[viewIndex];
        }
        else
        {
            levelItem = obj.GetComponent<UI_LevelItem>();
            scripts.Add(viewIndex, levelItem);
        }

        // Keyed by data index. When a slot is rebound to a new index, the old index still maps to
        // the same item.
        if (boundItems.ContainsKey(index))
        {
            boundItems[index] = levelItem;
        }
        else
        {
            boundItems.Add(index, levelItem);
        }

        if (levelItem != null)
        {
            levelItem.bindMessage(messages[index]);
            // For example, five binds before init raise animaCount to 5, and only the fifth
            // completion callback sets isInit.
            if (!isInitFinish())
            {
                animaCount++;
                levelItem.PlayAnima(viewIndex, obj.transform.localPosition.y, onAnimaEvent);
            }
            else 
            {
                levelItem.GetComponent<TweenPosition>().enabled = false;
            }
        }
    }

    public override int getCount()
    {
        return messages.Count;
    }

    public override object getItem(int index)
    {
        return messages[index];
    }
    public override GameObject getGameObejct(int index)
    {
        if (boundItems.ContainsKey(index))
        {
            return boundItems[index].gameObject;
        }
        return null;
    }
    public override bool isInitFinish()
    {
        return isInit;
    }
    public void onAnimaEvent()
    {
        animaCount--;
        // Uses <= rather than == 0, so extra callbacks still leave init marked as finished.
        if (animaCount <= 0)
        {
            isInit = true;
            OnNotify();
        }
    }
}
