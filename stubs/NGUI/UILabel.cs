// Stands in for NGUI's UILabel: a widget that shows a text.
using UnityEngine;

public class UILabel : UIWidget
{
    [SerializeField] string mText = "";
    [SerializeField] Color mEffectColor = Color.black;

    public string text
    {
        get { return mText; }
        set { mText = value ?? ""; }
    }

    /// Colour of the shadow/outline.
    public Color effectColor
    {
        get { return mEffectColor; }
        set { mEffectColor = value; }
    }
}
