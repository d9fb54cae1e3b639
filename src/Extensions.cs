/*
 * Extension methods the UI panels call to fill NGUI containers. Each item method clones a prefab
 * for every entry, sets its sprite and an optional count label, and parents the clone under the
 * target transform. RefreshUIGrid marks a UIGrid for repositioning after its children change, and
 * ToInt parses strings such as object names.
 */
using System.Collections.Generic;
using UnityEngine;

public static class Extensions {
    public static void RefreshUIGrid(this Transform t) {
        // The grid repositions on its next update, not immediately; this throws if t has no
        // UIGrid.
        t.GetComponent<UIGrid>().repositionNow = true;
    }

	public static int ToInt(this string s){
		// int.Parse throws on null, non-numeric or out-of-range text, for example "12a".
		return int.Parse (s);
	}
	//对于界面的通用调用函数
    public static void AddItemToGrid(this Transform t, GameObject prefab, List<Item> items, bool isZero) {
        // Each clone needs a child named Number with a UILabel; an item count of 5 shows as X5.
        foreach (var item in items) {
            GameObject itemObj = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
            itemObj.GetComponent<UISprite>().spriteName = item.spriteName;
            itemObj.transform.Find("Number").GetComponent<UILabel>().text = "X" + item.Count;
            // Assigning the parent keeps the world transform, which is why the local scale is set
            // afterwards; isZero sets the scale to zero, so clones stay invisible until something
            // scales them up.
            itemObj.transform.parent = t;
            itemObj.transform.localScale = isZero ?  Vector3.zero : Vector3.one;
        }
    }


    //给宝箱界面，添加grid并设置位置
    public static void AddItemToGridSetPosition(this Transform t, GameObject prefab, List<Item> items, bool isZero,float distance) {
        for(int i=0; i<items.Count; i++) {
            Item item = items[i];
            GameObject itemObj = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
            itemObj.GetComponent<UISprite>().spriteName = item.spriteName;
            itemObj.transform.Find("Number").GetComponent<UILabel>().text = "X" + item.Count;
            itemObj.transform.parent = t;
            // Items are laid out left to right from the parent's origin: with distance 120, items
            // 0, 1 and 2 sit at x 0, 120 and 240.
            itemObj.transform.localPosition = new Vector3(i * distance, 0);
            itemObj.transform.localScale = isZero ? Vector3.zero : Vector3.one;
        }
    }
	//通用方法， 给panel面板增加 需要显示的 物品
    public static void AddItemToGrid(this Transform t, GameObject prefab, List<string> items) {
        foreach (var item in items) {
            GameObject itemObj = Object.Instantiate(prefab, Vector3.zero, Quaternion.identity);
            // Each string is used directly as a sprite name, with no count label and a fixed unit
            // scale.
            itemObj.GetComponent<UISprite>().spriteName = item;
            itemObj.transform.parent = t;
            itemObj.transform.localScale = Vector3.one; 

        }
    }

}
