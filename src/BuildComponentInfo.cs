/// <summary>
/// Component settings of a placed build (BuildInfo.buildCompInfo). No member of it is read here.
/// </summary>
[System.Serializable]
public class BuildComponentInfo
{
}
