/*
 * Plays the pop tween on itemToActivate each time this renderer becomes visible.
 */
using System;
using UnityEngine;

[Serializable]
public class renderVisible : MonoBehaviour
{
    public GameObject itemToActivate;
    public void OnBecameVisible()
    {
        iTweenEvent.GetEvent(itemToActivate, "pop").Play();
    }
}
