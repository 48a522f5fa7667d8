using UnityEngine;
using System;

// These scripts are activate when the need to active something.

[Serializable]
public class activateWep : MonoBehaviour
{
	public GameObject itemToWiggle;
	public GameObject particlePoof;
	public bool used;
	public GameObject target;
	public AudioSource growSound;
	public bool bouncer;
	public bool checkPoint;
	public GameObject shooter;
	public bool needsZoom;
	public GameObject cam;
	public int zoomLength = 2;

	/// <summary>
	/// Both the player and torpedoes make the item wiggle. Only a bouncer also fires the shooter's
	/// turret and plays the grow sound.
	/// </summary>
	public virtual void OnTriggerEnter( Collider other)
	{
		bool b = true;
		if ((other.gameObject.CompareTag("Player")) || (other.gameObject.CompareTag("torpedo")))
		{
			iTweenEvent.GetEvent(itemToWiggle, "mushpop").Play();
			// This equals a plain bouncer test, because b is always true.
			if (bouncer == b)
			{
				target = ((GameObject)(GameObject.Find("dude")));
				projectileTurret boil = ((projectileTurret)(shooter.GetComponent(typeof(projectileTurret))));
				boil.Action();
				growSound.Play();
			}
			if (needsZoom)
				{
				}
		}
	}

	public virtual void OnTriggerExit( Collider other)
	{
		if ((other.gameObject.CompareTag("Player")))
		{
		}
	}
}
