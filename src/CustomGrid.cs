using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A recycling vertical list: it keeps at most viewCount item views (copies of itemPrefab) and
/// binds them, through the adapter's OnItem(index, viewIndex, view), to the items from the first one
/// the scroll position shows; item index sits at y = -index * cellHeight. It binds again when the
/// adapter is dirty (ListAdapter.OnNotify) or the list is scrolled to another first item.
/// </summary>
public class CustomGrid : MonoBehaviour
{
    public GameObject itemPrefab;
    public float cellHeight = 120f;
    public int viewCount = 6;
    /// <summary>
    /// The object the scroll view moves (its local y grows as the list is dragged up); none: the
    /// list shows from its first item.
    /// </summary>
    public Transform scrollPanel;

    ListAdapter adapter;
    List<GameObject> views = new List<GameObject>();
    int firstIndex = -1;

    public void SetAdapter(ListAdapter _adapter)
    {
        adapter = _adapter;
        Refresh();
    }

    int GetFirstIndex()
    {
        if (scrollPanel == null)
            return 0;
        int first = Mathf.FloorToInt(scrollPanel.localPosition.y / cellHeight);
        return Mathf.Clamp(first, 0, Mathf.Max(0, adapter.getCount() - viewCount));
    }

    void Refresh()
    {
        adapter.isDirty = false;
        int count = Mathf.Min(viewCount, adapter.getCount());
        while (views.Count < count) {
            views.Add(NGUITools.AddChild(gameObject, itemPrefab));
        }
        firstIndex = GetFirstIndex();
        for (int i = 0; i < views.Count; i++) {
            if (i >= count) {
                views[i].SetActive(false);
                continue;
            }
            int index = firstIndex + i;
            views[i].transform.localPosition = new Vector3(0, -index * cellHeight, 0);
            adapter.OnItem(index, i, views[i]);
        }
    }

    void Update()
    {
        if (adapter == null)
            return;
        if (adapter.isDirty || GetFirstIndex() != firstIndex) {
            Refresh();
        }
    }
}
