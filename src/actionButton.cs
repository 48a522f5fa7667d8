/*
 * Shows a tutorial panel while the player stands in this trigger, and opens or closes a full
 * tutorial that pauses the game.
 */
using UnityEngine;
using System;

// These scripts are activate when the need to active something.

[Serializable]
public class actionButton : MonoBehaviour
{
	public GameObject tut1;
	public GameObject swipeTut;
	public GameObject currentTutParent;
	public GameObject currentTut;
	public GameObject closeButton;

	public virtual void Start()
	{
	}

	/// <summary>
	/// Only colliders tagged "Player" toggle the panel. currentTutParent must be assigned before
	/// this runs, because openTut is the only place it is looked up.
	/// </summary>
	public virtual void OnTriggerEnter( Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			currentTutParent.gameObject.active = true;
		}
	}

	public virtual void OnTriggerExit( Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			currentTutParent.gameObject.active = false;
		}
	}

	public virtual void openTut()
	{
		currentTutParent = GameObject.Find("currentTutParent");
		currentTutParent.SetActiveRecursively(true);
		closeButton.SetActiveRecursively(true);
		// A timeScale of 0 freezes time-scaled updates and waits until closeTut sets it back to 1.
		Time.timeScale=0;
	}

	public virtual void closeTut()
	{
		// Only the object named "tutSwipe" is hidden here, not currentTutParent.
		currentTut = GameObject.Find("tutSwipe");
		currentTut.SetActiveRecursively(false);
		Time.timeScale=1;
		closeButton.SetActiveRecursively(false);
	}
}
