/*
 * Three seconds after start, reads highestBeat and calls Ask, which only logs, when it is 2 or
 * more.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class rateApp : MonoBehaviour
{
    public int beatlevel;
    public IEnumerator Start()
    {
        yield return new WaitForSeconds(3f);
        beatlevel = PlayerPrefs.GetInt("highestBeat");
        if (beatlevel >= 2)
            Ask();
    }
    public void Ask()
    {
        Debug.Log("rate app started");
    }
}
