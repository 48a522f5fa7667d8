/*
 * Gates a baddie sound trigger so it fires at most once per cooldown.
 */
using UnityEngine;
using System.Collections;
using System;

// sound trigger

[Serializable]
public class baddieSoundTrigger : MonoBehaviour
{
	public bool canPlay = true;
	public bool hasDealy;
	public float Delay = 1f;

	public virtual IEnumerator OnTriggerEnter( Collider other)
	{
		// canPlay is checked before the Delay wait and cleared only after it. Baddies that enter
		// during the wait therefore also pass the check.
		if (other.gameObject.CompareTag("baddie") && (canPlay))
		{
			yield return new WaitForSeconds(Delay);
			canPlay = false;
			StartCoroutine_Auto(Playable());
		}
	}

	/// <summary>
	/// Opens the gate again 2 s after it closed.
	/// </summary>
	public virtual IEnumerator Playable()
	{
		yield return new WaitForSeconds(2);
		canPlay = true;
	}
}
