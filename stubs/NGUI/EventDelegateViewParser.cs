// Part of the NGUI stand-in, not an NGUI class: lets a view (*.view) fill List<EventDelegate> fields, as
// NGUI's inspector does: onClick = [Path:ComponentType.MethodName, ...], path from the view root ("" or "@"
// = the root, a leading "@" allowed); arguments as @path[:Type] in parentheses: [Path:Type.Method(@Item)].
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

static class EventDelegateViewParser
{
    [ModuleInitializer]
    internal static void Register()
    {
        // The loader reads a List<T> item by item, so the parser reads one delegate.
        ViewLoader.RegisterValueParser(typeof(EventDelegate), Parse);
    }

    static EventDelegate Parse(string text, GameObject root)
    {
        string spec = text.Trim();
        List<EventDelegate.Parameter> args = null;
        int open = spec.IndexOf('(');
        if (open >= 0)
        {
            if (!spec.EndsWith(")")) throw new FormatException("EventDelegate: expected Path:Type.Method(@arg, ...) in '" + text + "'");
            args = new List<EventDelegate.Parameter>();
            foreach (string arg in spec.Substring(open + 1, spec.Length - open - 2).Split(','))
                if (arg.Trim().Length > 0) args.Add(new EventDelegate.Parameter(Find(arg.Trim(), root, text)));
            spec = spec.Substring(0, open).Trim();
        }
        int dot = spec.LastIndexOf('.');
        int colon = spec.IndexOf(':');
        if (dot < 0 || colon < 0 || dot < colon) throw new FormatException("EventDelegate: expected Path:Type.Method in '" + text + "'");
        MonoBehaviour target = Find(spec.Substring(0, dot), root, text) as MonoBehaviour;
        if (target == null) throw new FormatException("EventDelegate: the target of '" + text + "' is no behaviour");
        EventDelegate del = new EventDelegate(target, spec.Substring(dot + 1));
        if (args != null) del.parameters = args.ToArray();
        return del;
    }

    /// @path (a GameObject) or @path:Type (that component on it), from the view root.
    static UnityEngine.Object Find(string link, GameObject root, string text)
    {
        if (link.StartsWith("@")) link = link.Substring(1);
        int colon = link.IndexOf(':');
        string path = colon < 0 ? link : link.Substring(0, colon);
        Transform t = path.Length == 0 ? root.transform : root.transform.Find(path);
        if (t == null) throw new FormatException("EventDelegate: no object '" + path + "' in the view (" + text + ")");
        if (colon < 0) return t.gameObject;
        string typeName = link.Substring(colon + 1);
        foreach (Component c in t.GetComponents<Component>())
            if (c.GetType().Name == typeName || c.GetType().FullName == typeName) return c;
        throw new FormatException("EventDelegate: no " + typeName + " on '" + path + "' (" + text + ")");
    }
}
