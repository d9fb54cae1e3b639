/// <summary>
/// Names of panels that are opened from code outside their own classes.
/// </summary>
public class PanelName
{
    public const string DownloadPetPanel = "DownloadPetPanel";
    public const string RolePropertyPanel = "RolePropertyPanel";
}
