using UnityEngine;
using System;
using Boo.Lang.Runtime;

// spawns badguy

[Serializable]
public class badGuySpawnAuto : MonoBehaviour
{
	public GameObject enemyToActivate;
	public Transform docPos;

	/// <summary>
	/// One copy spawns at this object's position and rotation when the scene starts.
	/// </summary>
	public virtual void Start()
	{
		GameObject blah = ((GameObject)(UnityEngine.Object.Instantiate(enemyToActivate, transform.position, transform.rotation)));
	}
}
