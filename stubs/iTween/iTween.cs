// Stand-in for the iTween plug-in in this project: only ScaleTo, linear, as buttonPressTween uses it.
// Like the real plug-in, each tween is an iTween component on the object that removes itself when done.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Hashtable args;
    float delay, time, elapsed;
    bool ignoreTimeScale, started;
    Vector3 from, to;

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        iTween tween = target.AddComponent<iTween>();
        tween.args = args;
        tween.delay = Convert.ToSingle(tween.Arg("delay") ?? 0f);
        tween.time = Convert.ToSingle(tween.Arg("time") ?? 1f);
        tween.ignoreTimeScale = Convert.ToBoolean(tween.Arg("ignoretimescale") ?? false);
    }

    // Argument names are matched whatever their case, as scenes and scripts spell them differently.
    object Arg(string name)
    {
        foreach (DictionaryEntry entry in args)
            if (string.Equals((string)entry.Key, name, StringComparison.OrdinalIgnoreCase)) return entry.Value;
        return null;
    }

    float Axis(string name, float current) => Convert.ToSingle(Arg(name) ?? current);

    void Update()
    {
        elapsed += ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (elapsed < delay) return;
        if (!started)
        {
            // The start is taken when the delay ends, so a delayed tween follows on from an earlier one.
            started = true;
            from = transform.localScale;
            to = new Vector3(Axis("x", from.x), Axis("y", from.y), Axis("z", from.z));
        }
        float t = time > 0f ? (elapsed - delay) / time : 1f;
        if (t >= 1f)
        {
            transform.localScale = to;
            Destroy(this);
            return;
        }
        transform.localScale = from + (to - from) * t;
    }
}
