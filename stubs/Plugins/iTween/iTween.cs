// Stand-in for the iTween plug-in (global class iTween): MoveTo, ScaleTo and ShakePosition played over frames by a component on the target.
using System;
using System.Collections;
using UnityEngine;
using PluginsStandIn;

/// <summary>
/// Each call adds an iTween component to the target GameObject; its Update plays the tween by
/// Time.deltaTime while the object is active, then removes itself and sends the "oncomplete"
/// message. A new tween of the same kind (move, scale, shake) on an object stops the older one.
/// Hashtable keys are read without regard to case: time (default 1), delay (0), easetype
/// (EaseType or its name; default easeOutExpo), position (for MoveTo, world space),
/// oncomplete (method name), oncompletetarget (GameObject; default the target), oncompleteparams.
/// </summary>
public class iTween : MonoBehaviour
{
    /// <summary>The curves the stand-in has (iTween's others are not used).</summary>
    public enum EaseType
    {
        easeOutExpo,
        linear,
    }

    string kind;
    float time = 1f;
    float delay;
    EaseType easeType = EaseType.easeOutExpo;
    bool eased = true;
    string onComplete;
    GameObject onCompleteTarget;
    object onCompleteParams;
    /// <summary>Reads the start value when the delay has passed and returns the setter of 0..1.</summary>
    Func<Action<float>> setup;
    Action<float> apply;
    float elapsed;
    bool stopped;

    public static void MoveTo(GameObject target, Hashtable args)
    {
        args = CleanArgs(args);
        Transform t = target.transform;
        Launch(target, "move", args, true, () =>
        {
            Vector3 from = t.position;
            Vector3 to = args.Contains("position") ? (Vector3)args["position"] : from;
            return e => t.position = Vector3.LerpUnclamped(from, to, e);
        });
    }

    public static void ScaleTo(GameObject target, Vector3 scale, float time)
    {
        Hashtable args = new Hashtable();
        args["time"] = time;
        Transform t = target.transform;
        Launch(target, "scale", args, true, () =>
        {
            Vector3 from = t.localScale;
            return e => t.localScale = Vector3.LerpUnclamped(from, scale, e);
        });
    }

    /// <summary>
    /// Jolts the object's position by a random offset within ±amount on each axis, shrinking to
    /// nothing over the time; at the end the object is back where it started.
    /// </summary>
    public static void ShakePosition(GameObject target, Vector3 amount, float time)
    {
        Hashtable args = new Hashtable();
        args["time"] = time;
        Transform t = target.transform;
        Launch(target, "shake", args, false, () =>
        {
            Vector3 origin = t.position;
            return p =>
            {
                float left = 1f - p;
                t.position = origin + new Vector3(amount.x * Jolt() * left, amount.y * Jolt() * left, amount.z * Jolt() * left);
            };
        });
    }

    static readonly System.Random random = new System.Random();

    static float Jolt()
    {
        return (float)(random.NextDouble() * 2.0 - 1.0);
    }

    static Hashtable CleanArgs(Hashtable args)
    {
        Hashtable clean = new Hashtable();
        foreach (DictionaryEntry entry in args)
            clean[entry.Key is string key ? key.ToLowerInvariant() : entry.Key] = entry.Value;
        return clean;
    }

    static void Launch(GameObject target, string kind, Hashtable args, bool eased, Func<Action<float>> setup)
    {
        foreach (iTween other in target.GetComponents<iTween>())
            if (other.kind == kind) other.Stop();

        iTween tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.eased = eased;
        tween.setup = setup;
        if (args.Contains("time")) tween.time = Convert.ToSingle(args["time"]);
        if (args.Contains("delay")) tween.delay = Convert.ToSingle(args["delay"]);
        if (args.Contains("easetype"))
        {
            object ease = args["easetype"];
            tween.easeType = ease is string name ? (EaseType)Enum.Parse(typeof(EaseType), name, true) : (EaseType)ease;
        }
        if (args.Contains("oncomplete")) tween.onComplete = (string)args["oncomplete"];
        if (args.Contains("oncompletetarget")) tween.onCompleteTarget = (GameObject)args["oncompletetarget"];
        if (args.Contains("oncompleteparams")) tween.onCompleteParams = args["oncompleteparams"];
    }

    /// <summary>Stops the tween where it is; a shake first puts the object back where it started.</summary>
    void Stop()
    {
        if (stopped) return;
        stopped = true;
        if (kind == "shake" && apply != null) apply(1f);
        Destroy(this);
    }

    void Update()
    {
        if (stopped) return;
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (apply == null) apply = setup();
        float percent = time <= 0f ? 1f : (elapsed - delay) / time;
        if (percent >= 1f)
        {
            apply(1f);
            stopped = true;
            Destroy(this);
            if (onComplete != null)
            {
                GameObject receiver = onCompleteTarget != null ? onCompleteTarget : gameObject;
                receiver.SendMessage(onComplete, onCompleteParams, SendMessageOptions.DontRequireReceiver);
            }
            return;
        }
        apply(eased ? Easing.Evaluate(ToCurve(easeType), percent) : percent);
    }

    static Curve ToCurve(EaseType ease)
    {
        switch (ease)
        {
            case EaseType.easeOutExpo: return Curve.OutExpo;
        }
        return Curve.Linear;
    }
}
