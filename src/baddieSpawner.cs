/*
 * Fires a projectile along this object's local right direction, with a boom sound, when the player
 * enters the trigger.
 */
using UnityEngine;
using System;

// spawns the baddie

[Serializable]
public class baddieSpawner : MonoBehaviour
{
	public Rigidbody projectile;
	public int blastSpeed = 5;

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter( Collider other)
	{
		//player enter
		if (other.gameObject.CompareTag("Player"))
		{
			shoot();
		}
	}

	public virtual void shoot()
	{
		//sound
		GameObject soundObject = GameObject.Find("boomSound");
		soundObject.GetComponent<AudioSource>().Play();
		Rigidbody instantiatedProjectile = (Rigidbody)UnityEngine.Object.Instantiate(projectile, transform.position, transform.rotation);
		// TransformDirection only rotates the vector, so a blastSpeed of 5 gives a speed of 5
		// units per second along this object's +X axis.
		instantiatedProjectile.velocity = transform.TransformDirection(Vector3.right * blastSpeed);
	}
}
