/// <summary>
/// One fish species entry in the fish reward data (FishAwardSingle, FishGroupData). The code here
/// only holds these in arrays and reads no member of them.
/// </summary>
[System.Serializable]
public class FishSpeciesData
{
}
