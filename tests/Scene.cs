using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The base of every test: a cleared world and empty PlayerPrefs in a file of the tests' own,
/// and the few helpers that build a scene's objects the way a scene file would.
/// </summary>
public abstract class Scene : IDisposable
{
    static Scene() => Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests", "playerprefs.json"));

    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    public void Dispose() => Engine.Reset();

    /// <summary>An object as a scene holds it; pass active false to wire its scripts before they wake.</summary>
    protected static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>A blank object with a renderer, where the scene holds art.</summary>
    protected static GameObject Art(string name, GameObject parent = null, bool active = true)
    {
        var o = Obj(name, parent, active);
        o.AddComponent<Renderer>();
        return o;
    }

    /// <summary>A named iTween event on the object, as the scene puts it there.</summary>
    protected static iTweenEvent Tween(GameObject o, string name)
    {
        var e = o.AddComponent<iTweenEvent>();
        e.tweenName = name;
        return e;
    }

    protected static int Played(GameObject o, string name) => iTweenEvent.GetEvent(o, name).playCount;

    /// <summary>Runs frames of 1/50 s for the given time.</summary>
    protected static void Run(float seconds, float frame = 0.02f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += frame) Engine.Step(frame);
    }

    /// <summary>A trigger box or a solid box at a place.</summary>
    protected static BoxCollider Box(GameObject o, Vector3 size, bool trigger = true)
    {
        var b = o.AddComponent<BoxCollider>();
        b.size = size;
        b.isTrigger = trigger;
        return b;
    }
}
