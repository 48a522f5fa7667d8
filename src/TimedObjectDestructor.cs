/*
 * Destroys its game object timeOut seconds after Awake, optionally detaching children first so
 * they outlive it.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour
{
    public float timeOut;
    public bool detachChildren;

    public TimedObjectDestructor()
    {
        timeOut = 1f;
    }

    public virtual void Awake()
    {
        // Scheduled by method name, so renaming DestroyNow silently breaks it.
        Invoke("DestroyNow", timeOut);
    }

    public virtual void DestroyNow()
    {
        if (detachChildren)
            transform.DetachChildren();
        DestroyObject(gameObject);
    }

    public virtual void Main()
    {
    }
}
