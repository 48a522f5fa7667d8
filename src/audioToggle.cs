/*
 * Mutes or unmutes all audio through AudioListener.volume and keeps the choice in the "sound"
 * preference. ghostBars is shown while muted.
 */
using UnityEngine;
using System;

// turns off all sound

[Serializable]
public class audioToggle : MonoBehaviour
{
	public int sound;
	public GameObject ghostBars;
	public bool soundIsOn = true;

	public virtual void Start()
	{
		sound = PlayerPrefs.GetInt("sound");
		// Only 1 counts as muted, so a stored value such as 2 counts as on. In that case Start
		// changes neither the volume nor ghostBars.
		soundIsOn = sound != 1;
		if (sound == 0)
		{
			// Unmuted audio is set to 0.7, not full volume.
			AudioListener.volume = 0.7f;
			ghostBars.GetComponent<Renderer>().enabled=false;
		}
		if (sound == 1)
		{
			AudioListener.volume = 0;
			ghostBars.GetComponent<Renderer>().enabled=true;
		}
	}

	public virtual void soundOn()
	{
		soundIsOn = true;
		AudioListener.volume = 0.7f;
		PlayerPrefs.SetInt("sound", 0);
		ghostBars.GetComponent<Renderer>().enabled=false;
	}

	public virtual void soundOff()
	{
		soundIsOn = false;
		AudioListener.volume = 0;
		PlayerPrefs.SetInt("sound", 1);
		ghostBars.GetComponent<Renderer>().enabled=true;
	}

	/// <summary>
	/// Switches between soundOn and soundOff based on the current soundIsOn flag.
	/// </summary>
	public virtual void push()
	{
		if (soundIsOn)
		{
			soundOff();
		}
		else
		{
			if (!soundIsOn)
			{
				soundOn();
			}
		}
	}
}
