// Stands in for NGUI's UISprite: a widget that shows a sprite of an atlas, by name.
// There is no atlas art in the stand-in, so a sprite's native size is unknown and
// MakePixelPerfect (UIWidget's) keeps the size it has.
using UnityEngine;

public class UISprite : UIWidget
{
    [SerializeField] string mSpriteName;

    public string spriteName
    {
        get { return mSpriteName; }
        set { mSpriteName = value; }
    }
}
