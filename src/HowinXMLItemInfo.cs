/// <summary>
/// Base of the XML record classes (FishAwardSingleData). No member of it is called here.
/// </summary>
[System.Serializable]
public class HowinXMLItemInfo
{
}
