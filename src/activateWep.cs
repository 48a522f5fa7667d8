/*
 * Plays a pop animation on itemToWiggle when the player or a torpedo enters, and can also fire a
 * linked turret.
 */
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

	public virtual void OnTriggerEnter( Collider other)
	{
		if ((other.gameObject.CompareTag("Player")) || (other.gameObject.CompareTag("torpedo")))
		{
			// The iTween event "mushpop" must exist on itemToWiggle, because its result is used
			// without a check.
			iTweenEvent.GetEvent(itemToWiggle, "mushpop").Play();
			// Bouncer pads make the shooter's projectileTurret fire through Action and play
			// growSound at the same moment.
			if (bouncer)
			{
				target = GameObject.Find("dude");
				projectileTurret turret = (projectileTurret)shooter.GetComponent(typeof(projectileTurret));
				turret.Action();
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
