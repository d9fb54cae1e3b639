using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Opens panels by name from their views (Resources/UI/&lt;name&gt;), keeps one instance per name,
/// hides and shows them again, and shows short tips. Lives on the UI root of the first scene.
/// </summary>
public class UIManager : MonoBehaviour
{
    public static UIManager instance;

    public const string ViewFolder = "UI/";
    public const string AlertTipName = "AlertTipPanel";

    private Dictionary<string, GameObject> panels = new Dictionary<string, GameObject>();

    void Awake()
    {
        instance = this;
    }

    public void ShowPanel(string name)
    {
        ShowPanel(name, 0);
    }

    public void ShowPanel(string name, PanelLayer layer)
    {
        ShowPanel(name, (int)layer);
    }

    /// <summary>
    /// The panel's Awake has run when this returns, so callers may read its instance right after.
    /// </summary>
    public void ShowPanel(string name, int depth)
    {
        GameObject panel = GetPanel(name);
        if (panel == null)
        {
            GameObject view = Resources.Load<GameObject>(ViewFolder + name);
            if (view == null)
            {
                Debug.LogWarning("UIManager: panel " + name + " has no view");
                return;
            }
            panel = (GameObject)Instantiate(view, transform);
            panel.name = name;
            panels[name] = panel;
        }
        UIPanel uiPanel = panel.GetComponent<UIPanel>();
        if (uiPanel != null && depth != 0)
        {
            uiPanel.depth = depth;
        }
        panel.transform.SetAsLastSibling();
        panel.SetActive(true);
    }

    public void HidePanel(string name)
    {
        HidePanel(name, false);
    }

    /// <summary>
    /// Hides the panel; with destroy it is removed and the next ShowPanel loads it again.
    /// </summary>
    public void HidePanel(string name, bool destroy)
    {
        GameObject panel = GetPanel(name);
        if (panel == null)
        {
            return;
        }
        if (destroy)
        {
            panels.Remove(name);
            Destroy(panel);
        }
        else
        {
            panel.SetActive(false);
        }
    }

    public GameObject GetPanel(string name)
    {
        GameObject panel;
        if (panels.TryGetValue(name, out panel) && panel != null)
        {
            return panel;
        }
        return null;
    }

    public void showAlertTip(string text)
    {
        Debug.Log("Tip: " + text);
        ShowPanel(AlertTipName);
        GameObject tip = GetPanel(AlertTipName);
        if (tip != null)
        {
            tip.GetComponentInChildren<UILabel>(true).text = text;
            CancelInvoke("HideAlertTip");
            Invoke("HideAlertTip", 2f);
        }
    }

    void HideAlertTip()
    {
        HidePanel(AlertTipName);
    }
}
