// Stand-in for the iTween plug-in's iTweenEvent in this project: a named tween a scene puts on an object.
// Only ScaleTo really tweens; any other event only counts its plays in playCount, for the host to read.
using System;
using System.Collections;
using UnityEngine;

public class iTweenEvent : MonoBehaviour
{
    public string tweenName;
    public string method;
    public Hashtable args = new Hashtable();
    public int playCount;

    public static iTweenEvent GetEvent(GameObject obj, string name)
    {
        foreach (iTweenEvent e in obj.GetComponents<iTweenEvent>())
            if (e.tweenName == name) return e;
        throw new ArgumentException("GameObject " + obj.name + " has no iTweenEvent named " + name);
    }

    public void Play()
    {
        playCount++;
        if (method == "ScaleTo") iTween.ScaleTo(gameObject, args);
    }
}
