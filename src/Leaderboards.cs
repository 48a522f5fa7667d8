/*
 * Holds six integer fields set in the Inspector; Start does nothing.
 */
using UnityEngine;

[System.Serializable]
public class Leaderboards : MonoBehaviour {
public int w1;
public int l101;
public int l102;
public int l103;
public int l104;
public int l105;
public void Start () {
}
}
