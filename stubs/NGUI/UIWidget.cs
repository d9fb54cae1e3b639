// Stands in for NGUI's UIWidget: a drawn UI element with a colour, a size and a depth.
using UnityEngine;

public class UIWidget : UIRect
{
    [SerializeField] protected Color mColor = Color.white;
    [SerializeField] protected int mWidth = 100;
    [SerializeField] protected int mHeight = 100;
    [SerializeField] protected int mDepth = 0;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public override float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    /// Width in pixels; NGUI keeps a widget at least 2 pixels wide.
    public int width
    {
        get { return mWidth; }
        set { mWidth = Mathf.Max(2, value); }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = Mathf.Max(2, value); }
    }

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// Snaps the widget to whole pixels: the local position is rounded; the size is kept
    /// (kinds with a native size, such as sprites, take it there).
    public virtual void MakePixelPerfect()
    {
        Vector3 pos = transform.localPosition;
        transform.localPosition = new Vector3(Mathf.Round(pos.x), Mathf.Round(pos.y), Mathf.Round(pos.z));
    }
}
