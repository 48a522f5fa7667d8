/*
 * Plays a baddie's sound on a timer for as long as the object is enabled.
 */
using UnityEngine;
using System;

// plays sounds async

[Serializable]
public class baddieSound : MonoBehaviour
{
	public AudioSource Sound1;
	public AudioSource Sound2;
	public AudioSource Sound3;
	public bool plays1;
	public float start1 = 0.1f;
	public float every1 = 0.1f;
	public bool plays2;
	public float start2 = 0.1f;
	public float every2 = 0.1f;
	public bool plays3;
	public float start3 = 0.1f;
	public float every3 = 0.1f;

	public virtual void OnEnable()
	{
		if (plays1)
		{
			// After start1 seconds, play1 repeats every every1 seconds. Only sound 1 is scheduled
			// here.
			InvokeRepeating("play1", start1, every1);
			UnityEngine.Debug.Log("gablum jumping sound");
		}
	}

	public virtual void OnDisable()
	{
		if (plays1)
		{
			// Cancelling on disable keeps repeats from stacking when the object is enabled again.
			CancelInvoke("play1");
		}
	}

	public virtual void play1()
	{
		Sound1.Play();
	}

	public virtual void play2()
	{
		Sound2.Play();
	}

	public virtual void play3()
	{
		Sound3.Play();
	}
}
