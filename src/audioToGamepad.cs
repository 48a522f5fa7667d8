/*
 * Sends each object tagged "sound" to either the gamepad or the TV. The choice is kept in the
 * "audioGamepad" preference and can be flipped at run time. Awake loads the stored value before
 * Start applies it.
 */
using UnityEngine;
using System;

// audio toggle script

[Serializable]
public class audioToGamepad : MonoBehaviour
{
	public GameObject[] soundObjects;
	public int audioGamePad;
	public GameObject tvCam;
	public GameObject gamePadMessage;

	public virtual void Awake()
	{
		audioGamePad = PlayerPrefs.GetInt("audioGamepad");
	}

	public virtual void Start()
	{
		setAudio();
	}

	public virtual void setAudio()
	{
		// A value of 1 means gamepad and 0 means TV. Any other stored value applies neither route.
		if (audioGamePad == 1)
		{
			switchToPad();
		}
		else
		{
			if (audioGamePad == 0)
			{
				switchToTV();
			}
		}
	}

	public virtual void switchToPad()
	{
		// The tagged objects are searched again on each switch, so sound objects that appear later
		// are included.
		soundObjects = GameObject.FindGameObjectsWithTag("sound");
		foreach (GameObject soundObject in soundObjects)
		{
			// DontRequireReceiver lets objects without a changeToGamePad handler be skipped
			// without an error.
			soundObject.SendMessage("changeToGamePad", SendMessageOptions.DontRequireReceiver);
		}
		gamePadMessage.SetActive(true);
	}

	public virtual void switchToTV()
	{
		soundObjects = GameObject.FindGameObjectsWithTag("sound");
		foreach (GameObject soundObject in soundObjects)
		{
			soundObject.SendMessage("changeToTV", SendMessageOptions.DontRequireReceiver);
		}
		gamePadMessage.SetActive(false);
	}

	/// <summary>
	/// Flips the stored choice and saves it, so the next scene load applies it in Awake.
	/// </summary>
	public virtual void switchAudio()
	{
		if (audioGamePad == 0)
		{
			audioGamePad = 1;
			PlayerPrefs.SetInt("audioGamepad", 1);
			switchToPad();
		}
		else
		{
			if (audioGamePad == 1)
			{
				audioGamePad = 0;
				PlayerPrefs.SetInt("audioGamepad", 0);
				switchToTV();
			}
		}
	}
}
