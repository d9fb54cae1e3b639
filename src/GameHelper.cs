/// <summary>
/// Panel helpers for screens that close themselves.
/// </summary>
public static class GameHelper
{
    /// <summary>
    /// Closes the panel through the given UIManager; with destroy the panel is removed and its next
    /// opening starts from a fresh view.
    /// </summary>
    public static void HidePanelPoor(UIManager uiManager, string panelName, bool destroy)
    {
        uiManager.HidePanel(panelName, destroy);
    }
}
