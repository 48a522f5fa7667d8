/*
 * Spawns Orb at this spot on start and draws an editor icon there.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class orbLocation : MonoBehaviour
{
	public GameObject Orb;

	public virtual void Start()
	{
		Object.Instantiate(Orb, transform.position, transform.rotation);
	}

	public virtual void OnDrawGizmos()
	{
		Gizmos.DrawIcon(transform.position, "gizmoOrb.PSD");
	}
}
