/*
 * Spawns one copy of enemyToActivate at this object's position and rotation when the scene starts.
 */
using UnityEngine;
using System;

// spawns badguy

[Serializable]
public class badGuySpawnAuto : MonoBehaviour
{
	public GameObject enemyToActivate;
	public Transform docPos;

	public virtual void Start()
	{
		UnityEngine.Object.Instantiate(enemyToActivate, transform.position, transform.rotation);
	}
}
