/*
 * Plays the sink tween on quickSand when the Player enters and the reset tween when it leaves.
 */
using System;
using UnityEngine;

[Serializable]
public class quickSandTrigger : MonoBehaviour
{
    public GameObject quickSand;
    public void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            iTweenEvent.GetEvent(quickSand, "sink").Play();
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
            iTweenEvent.GetEvent(quickSand, "reset").Play();
    }
}
