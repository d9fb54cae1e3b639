/// <summary>
/// The layer a panel opens on; its value is the panel depth.
/// </summary>
public enum PanelLayer
{
}
