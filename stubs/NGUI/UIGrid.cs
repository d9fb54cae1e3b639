// Stands in for NGUI's UIGrid: lays its children out in cells (cellWidth x cellHeight), row by row
// or column by column, maxPerLine to a line (0 = one line), on Start and when repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public enum Sorting
    {
        None,
        Alphabetic,
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public Sorting sorting = Sorting.None;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    /// Inactive children take no cell.
    public bool hideInactive = true;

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

    List<Transform> GetChildList()
    {
        Transform t = transform;
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!hideInactive || child.gameObject.activeSelf) list.Add(child);
        }
        if (sorting == Sorting.Alphabetic)
            list.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        else if (sorting == Sorting.Horizontal)
            list.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
        else if (sorting == Sorting.Vertical)
            list.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
        return list;
    }

    /// Places each child in its cell: x grows to the right, y grows downwards; z is kept.
    public void Reposition()
    {
        mReposition = false;
        List<Transform> list = GetChildList();
        int x = 0;
        int y = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            float z = t.localPosition.z;
            t.localPosition = arrangement == Arrangement.Horizontal ?
                new Vector3(cellWidth * x, -cellHeight * y, z) :
                new Vector3(cellWidth * y, -cellHeight * x, z);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}
