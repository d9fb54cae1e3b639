/*
 * Plain data classes nest fish layout as road, then level groups tied to obstacle ids, then placed
 * arrays of spawn controls, each listing species with a show time.
 */
using UnityEngine;

public class FishGroupData
{


    public string roadName;

    public FishLevelGroupData[] fishLevelGroupArray;





}


public class FishLevelGroupData
{
    public int obstacleId;
    public string name;
    public FishSpeciesControlArrayData[] fishSpeciesControlArrayList;


}

public class FishSpeciesControlArrayData
{
    public string name;
    /// <summary>
    /// Position and rotation are kept as raw float arrays, not Unity vectors.
    /// </summary>
    public float[] localPosition;
    public float[] localRotation;
    public FishSpeciesControlData[] fishSpeciesControlArray;
}


public class FishSpeciesControlData
{
    public string name;
    public FishSpeciesData[] fishSpeciesData;
    public float[] localPosition;
    public float[] localRotation;
    public float showTime;
}
