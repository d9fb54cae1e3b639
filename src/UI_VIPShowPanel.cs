using UnityEngine;

/// <summary>
/// The VIP page. Its view is not in this code; Show opens it by name through UIManager.
/// </summary>
public class UI_VIPShowPanel : MonoBehaviour
{
    public static void Show()
    {
        UIManager.instance.ShowPanel("VIPShowPanel");
    }
}
