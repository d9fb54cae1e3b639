using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The host example: it does the engine's part. It makes the first scene with the game's start object,
/// runs frames, and is the screen and the finger: after each command it prints the active UI.
/// Commands from standard input: tap &lt;object path&gt;, wait &lt;seconds&gt;, quit.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        new GameObject("GameStart").AddComponent<GameStart>();
        FrameDriver.RunFrames(2);
        PrintUI();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0)
            {
                continue;
            }
            Console.WriteLine("> " + line);
            if (line == "quit")
            {
                break;
            }
            if (line.StartsWith("tap "))
            {
                string path = line.Substring(4).Trim();
                GameObject target = GameObject.Find(path);
                if (target == null)
                {
                    Console.WriteLine("no active object at " + path);
                    continue;
                }
                Touch(target);
                FrameDriver.RunFrames(1);
            }
            else if (line.StartsWith("wait "))
            {
                float seconds;
                if (!float.TryParse(line.Substring(5).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                {
                    Console.WriteLine("wait <seconds>");
                    continue;
                }
                FrameDriver.RunSeconds(seconds);
            }
            else
            {
                Console.WriteLine("commands: tap <object path>, wait <seconds>, quit");
                continue;
            }
            PrintUI();
        }
        // The game closes: its objects get OnDisable/OnDestroy, as when Unity quits, and save what they keep.
        FrameDriver.Reset();
        PlayerPrefs.Save();
    }

    /// <summary>
    /// A touch on the object: the pointer goes down for a frame, NGUI's camera sends the OnClick message
    /// (which UIButton turns into its onClick delegates) and uGUI's event system calls its click handlers.
    /// </summary>
    public static void Touch(GameObject target)
    {
        Input.Click();
        UICamera.Notify(target, "OnClick", null);
        foreach (IPointerClickHandler handler in target.GetComponents<IPointerClickHandler>())
        {
            handler.OnPointerClick(new PointerEventData(EventSystem.current));
        }
    }

    /// <summary>
    /// Prints each active panel under the UI root and, under it, its active objects with their label text,
    /// sprite name, slider value and button.
    /// </summary>
    static void PrintUI()
    {
        Console.WriteLine("---- screen (time " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + "s)");
        if (UIManager.instance == null)
        {
            Console.WriteLine("(no UI)");
            return;
        }
        Transform root = UIManager.instance.transform;
        for (int i = 0; i < root.childCount; i++)
        {
            Transform panel = root.GetChild(i);
            if (panel.gameObject.activeInHierarchy)
            {
                PrintObject(panel, root.name + "/" + panel.name, 0);
            }
        }
    }

    static bool IsTappable(Transform t)
    {
        foreach (MonoBehaviour behaviour in t.GetComponents<MonoBehaviour>())
        {
            if (behaviour.GetType().GetMethod("OnClick", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
            {
                return true;
            }
        }
        return false;
    }

    static void PrintObject(Transform t, string path, int depth)
    {
        PrintObject(t, path, depth, null);
    }

    /// <summary>
    /// An object under a clipping panel whose position lies outside the panel's clip region is off the screen.
    /// </summary>
    static bool IsClipped(Transform t, UIPanel clip)
    {
        if (clip == null)
        {
            return false;
        }
        Vector3 p = clip.transform.InverseTransformPoint(t.position);
        Vector4 region = clip.baseClipRegion;
        float x = region.x + clip.clipOffset.x;
        float y = region.y + clip.clipOffset.y;
        return Mathf.Abs(p.x - x) > region.z / 2 || Mathf.Abs(p.y - y) > region.w / 2;
    }

    static void PrintObject(Transform t, string path, int depth, UIPanel clip)
    {
        bool shown = !IsClipped(t, clip);
        UIPanel panel = t.GetComponent<UIPanel>();
        if (panel != null && panel.clipping != UIDrawCall.Clipping.None)
        {
            clip = panel;
        }
        StringBuilder line = new StringBuilder();
        line.Append(' ', depth * 2).Append(depth == 0 ? "[panel] " + path : t.name);
        UILabel label = t.GetComponent<UILabel>();
        if (label != null)
        {
            line.Append("  \"").Append(label.text).Append('"');
        }
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null)
        {
            line.Append("  <").Append(sprite.spriteName).Append('>');
        }
        UISlider slider = t.GetComponent<UISlider>();
        if (slider != null)
        {
            line.Append("  =").Append(slider.value.ToString("0.00", CultureInfo.InvariantCulture));
        }
        if (IsTappable(t))
        {
            line.Append("  (tap ").Append(path).Append(')');
        }
        if (shown)
        {
            Console.WriteLine(line.ToString());
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (child.gameObject.activeSelf)
            {
                PrintObject(child, path + "/" + child.name, depth + 1, clip);
            }
        }
    }
}
