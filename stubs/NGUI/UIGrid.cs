// Stands in for NGUI's UIGrid: lays its active children out in one row of cells cellWidth apart,
// on Start and when repositionNow is set.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;
    public float cellHeight = 200f;

    bool mReposition = false;

    /// Set to lay the children out again on the next Update.
    public bool repositionNow
    {
        get { return mReposition; }
        set
        {
            if (value)
            {
                mReposition = true;
                enabled = true;
            }
        }
    }

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (mReposition) Reposition();
    }

    /// Places each active child in its cell, x growing to the right; z is kept. Inactive children take no cell.
    public void Reposition()
    {
        mReposition = false;
        Transform grid = transform;
        int x = 0;
        for (int i = 0; i < grid.childCount; i++)
        {
            Transform t = grid.GetChild(i);
            if (!t.gameObject.activeSelf) continue;
            t.localPosition = new Vector3(cellWidth * x++, 0f, t.localPosition.z);
        }
    }
}
