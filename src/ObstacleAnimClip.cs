/// <summary>
/// Animation clip settings of an obstacle trigger (TriggerResultData.triggerAnimClip). Only
/// created with new here; no member of it is read.
/// </summary>
[System.Serializable]
public class ObstacleAnimClip
{
}
