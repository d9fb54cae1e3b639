/*
 * Fits connector sprites between consecutive level nodes on a map. BigLevelData carries one node's
 * id, name, state and a type that is TYPE_NORMAL or TYPE_ACTIVITY. refreshLine pairs child i of
 * lparent with levelNodesPos i and i+1, and sets that child's "Sprite" so it spans the gap.
 */
using UnityEngine;
using System.Collections.Generic;
internal class DataClass {

}
public class BigLevelData
{
    public const int TYPE_NORMAL = 0;  //普通关卡
    public const int TYPE_ACTIVITY = 1; //活动关卡
    public int levelID;
    public string levelName;

    public int levelState;

    public int type = TYPE_NORMAL; //节点类型
}

public class ModelLevelPosition : MonoBehaviour
{
    public List<Vector2> levelNodesPos;
    public List<Vector2> specialPos;
    public List<Vector2> midleLinePos;
    public int Special_Length;
    public Transform lparent;
    public Transform specialParent;
    public GameObject star;
    public GameObject linePoint;
    public Transform lineParent;
    public List<GameObject> lines;
    public List<GameObject> levels;
    public List<GameObject> specialLevels;
    /// <summary>
    /// The order of children under lparent must match levelNodesPos. Each child needs a "Sprite"
    /// child with a UISprite, or the Find or GetComponent result is null and the call throws.
    /// </summary>
    public void refreshLine()
    {
        for (int i = 0; i < lparent.childCount - 1; i++)
        {
            // Children past the second-to-last position have no pair of points and are left as
            // they are.
            if (i >= levelNodesPos.Count - 1)
            {

            }
            else
            {
                Transform lineSprite = lparent.GetChild(i).Find("Sprite");
                float distance = Vector2.Distance(levelNodesPos[i], levelNodesPos[i + 1]);
                // The width is the straight distance, cut to an int, and the height stays 16.
                // Example: (0,0) to (30,40) gives width 50.
                lineSprite.GetComponent<UISprite>().SetDimensions((int)distance, 16);



                //计算斜率
                //计算出反正切值
                float tanValue = Mathf.Atan((levelNodesPos[i+1].y - levelNodesPos[i].y) / (levelNodesPos[i+1].x - levelNodesPos[i].x));
                //转换为角度
                tanValue = tanValue / Mathf.PI * 180;
                // tanValue is the slope in degrees, between -90 and 90. When both x values are
                // equal it is infinite or NaN, but then only the fixed-angle branches below apply.
                float angle = 0;
                // A link going left gets 0, straight up -90, straight down 90 and right -180.
                // Example: (0,0) to (10,10) gives tanValue 45 and angle -135.
                if (levelNodesPos[i + 1].y >= levelNodesPos[i].y && levelNodesPos[i + 1].x > levelNodesPos[i].x)
                {
                    angle = -(180 - tanValue);
                }
                else if (levelNodesPos[i + 1].y > levelNodesPos[i].y && levelNodesPos[i + 1].x < levelNodesPos[i].x)
                {
                    angle = tanValue;
                }
                else if (levelNodesPos[i + 1].y < levelNodesPos[i].y && levelNodesPos[i + 1].x > levelNodesPos[i].x)
                {
                    // Example: (0,0) to (10,-10) gives tanValue -45 and angle 135.
                    angle = 180 + tanValue;
                }
                else if (levelNodesPos[i + 1].y < levelNodesPos[i].y && levelNodesPos[i + 1].x < levelNodesPos[i].x)
                {
                    angle = tanValue;
                }
                else if (levelNodesPos[i + 1].y < levelNodesPos[i].y)
                {
                    angle = 90f;
                }
                else if (levelNodesPos[i + 1].y == levelNodesPos[i].y && levelNodesPos[i + 1].x < levelNodesPos[i].x)
                {
                    angle = 0f;
                }
                else
                {
                    // Covers links going straight up (and a node on top of the next).
                    angle = -90f;
                }
                lineSprite.localEulerAngles = new Vector3(0f, 0f, angle);
            }
        }
    }
}
