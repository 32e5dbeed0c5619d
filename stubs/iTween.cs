// Stand-in for the iTween tween library, written from this project's calls: MoveTo, FadeTo and
// LookUpdate on game time, with the three ease types the game names. Not the library itself.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>One running tween, a component of the object it moves, so it stops with that object.</summary>
public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInOutQuad, easeInOutExpo }

    Hashtable args;
    bool fade, begun;
    float elapsed;
    Vector3 from;
    readonly List<(GUIElement element, float alpha)> fromAlpha = new List<(GUIElement, float)>();

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            table[args[i]] = args[i + 1];
        return table;
    }

    /// <summary>Moves the position to "x" and/or "y".</summary>
    public static void MoveTo(GameObject target, Hashtable args) => target.AddComponent<iTween>().args = args;

    /// <summary>Takes the alpha of the GUI elements on the object and its children to "alpha".</summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        var tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.fade = true;
    }

    /// <summary>Turns the object deltaTime / time of the way toward looking at the target.</summary>
    public static void LookUpdate(GameObject target, Vector3 looktarget, float time)
    {
        var transform = target.transform;
        var start = transform.rotation;
        transform.LookAt(looktarget, Vector3.up);
        transform.rotation = Quaternion.Slerp(start, transform.rotation, Time.deltaTime / time);
    }

    float Get(string key, float otherwise) => args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Get("delay", 0f), time = Get("time", 1f);
        if (elapsed < delay)
            return;
        if (!begun)
        {
            begun = true;
            from = transform.position;
            Collect(transform);
        }
        float t = time > 0 ? Mathf.Clamp((elapsed - delay) / time, 0f, 1f) : 1f;
        float e = Ease(args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.linear, t);
        if (fade)
        {
            foreach (var (element, alpha) in fromAlpha)
                element.color.a = alpha + (Get("alpha", alpha) - alpha) * e;
        }
        else
        {
            var p = transform.position;
            p.x = from.x + (Get("x", from.x) - from.x) * e;
            p.y = from.y + (Get("y", from.y) - from.y) * e;
            transform.position = p;
        }
        if (t >= 1f)
            Destroy(this);
    }

    void Collect(Transform t)
    {
        foreach (var element in t.gameObject.components)
            if (element is GUIElement gui)
                fromAlpha.Add((gui, gui.color.a));
        foreach (var child in t.children)
            Collect(child);
    }

    static float Ease(EaseType type, float t)
    {
        switch (type)
        {
            case EaseType.easeInOutQuad:
                return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
            case EaseType.easeInOutExpo:
                if (t <= 0 || t >= 1)
                    return t;
                return t < 0.5f ? MathF.Pow(2, 20 * t - 10) / 2 : (2 - MathF.Pow(2, -20 * t + 10)) / 2;
            default:
                return t;
        }
    }
}
