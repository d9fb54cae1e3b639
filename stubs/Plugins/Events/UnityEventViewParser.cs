// Part of the Plugins stand-in, not a Unity API: lets a view (*.view) fill UnityEvent fields (e.g. a Button's onClick) with
// persistent calls, as the Inspector does: onClick = [Path:ComponentType.MethodName, ...], path from the view root
// ("" or "@" = the root, a leading "@" allowed); the methods are public and take no parameter.
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

static class UnityEventViewParser
{
    [ModuleInitializer]
    internal static void Register()
    {
        ViewLoader.RegisterValueParser(typeof(UnityEvent), (text, root) => Parse(new UnityEvent(), text, root));
        ViewLoader.RegisterValueParser(typeof(Button.ButtonClickedEvent), (text, root) => Parse(new Button.ButtonClickedEvent(), text, root));
    }

    static UnityEvent Parse(UnityEvent unityEvent, string text, GameObject root)
    {
        string list = text.Trim();
        if (!list.StartsWith("[") || !list.EndsWith("]")) throw new FormatException("UnityEvent: expected [Path:Type.Method, ...] in '" + text + "'");
        foreach (string item in list.Substring(1, list.Length - 2).Split(','))
        {
            string spec = item.Trim();
            if (spec.Length == 0) continue;
            if (spec.StartsWith("@")) spec = spec.Substring(1);
            int colon = spec.IndexOf(':');
            int dot = spec.LastIndexOf('.');
            if (colon < 0 || dot < colon) throw new FormatException("UnityEvent: expected Path:Type.Method in '" + text + "'");
            string path = spec.Substring(0, colon);
            string typeName = spec.Substring(colon + 1, dot - colon - 1);
            Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (t == null) throw new FormatException("UnityEvent: no object '" + path + "' in the view (" + text + ")");
            Component target = null;
            foreach (Component c in t.GetComponents<Component>())
                if (c.GetType().Name == typeName || c.GetType().FullName == typeName) { target = c; break; }
            if (target == null) throw new FormatException("UnityEvent: no " + typeName + " on '" + path + "' (" + text + ")");
            unityEvent.AddPersistentListener(target, spec.Substring(dot + 1));
        }
        return unityEvent;
    }
}
