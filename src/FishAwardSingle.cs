/*
 * Marks a fish award spawn point in the scene and converts it to and from a serializable record;
 * GetData also snapshots the current world position, while SetData restores only species and
 * delay.
 */
using UnityEngine;

public class FishAwardSingle : MonoBehaviour {

    public FishSpeciesData[] fishData;
    [HowinInspectorLabel("出现时间（距离上一条鱼的时间）")]
    public float showGapTime = 0f;

    public FishAwardSingleData GetData()
    {
        // The species array is assigned by reference, so the record and this component share one
        // array.
        FishAwardSingleData data = new FishAwardSingleData
        {
            showGapTime = this.showGapTime,
            fishData = fishData,
            pos = transform.position
        };

        return data;
    }

    public void SetData(FishAwardSingleData dataVal)
    {
        showGapTime = dataVal.showGapTime;
        fishData = dataVal.fishData;
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Draws a red unit wire cube so the point is visible in the editor.
        Gizmos.DrawWireCube(transform.position, Vector3.one);        
    }
}

[System.Serializable]
public class FishAwardSingleData : HowinXMLItemInfo
{
    public Vector3 pos;
    public FishSpeciesData[] fishData;
    public float showGapTime = 0f;
}
