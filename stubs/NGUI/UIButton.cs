// Stands in for NGUI's UIButton: when the object is clicked (UICamera sends it OnClick) it runs its
// onClick delegates; its normal sprite is shown on the target's UISprite.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    /// The object whose sprite shows the button's state (this object when not set).
    public GameObject tweenTarget;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    [SerializeField] string mNormalSprite;

    /// The sprite shown while the button is neither hovered nor pressed (the stand-in's only state).
    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            GameObject target = tweenTarget != null ? tweenTarget : gameObject;
            UISprite sprite = target.GetComponent<UISprite>();
            if (sprite != null) sprite.spriteName = value;
        }
    }

    /// Sent by UICamera when the object is tapped; a disabled button does nothing.
    protected virtual void OnClick()
    {
        if (!enabled) return;
        EventDelegate.Execute(onClick);
    }
}
