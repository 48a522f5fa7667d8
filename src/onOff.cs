/*
 * Flips between two objects each time headBreak is called: the active one of on and off is hidden,
 * the other is shown, and the Rotater's speed is set to match.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class onOff : MonoBehaviour
{
	public int onSpeed;
	public int offSpeed;
	public GameObject on;
	public GameObject off;
	public Rotater SwitchTarget;
	public GameObject target;
	public Transform thisTransform;

	public onOff()
	{
		onSpeed = 1;
		offSpeed = 1;
	}

	public virtual void Start()
	{
		thisTransform = transform;
		target = GameObject.Find("Santa");
		gameObject.tag = "breakBlock";
	}

	public virtual void headBreak()
	{
		// The on branch wins if both objects are active. If neither is active, nothing changes.
		if (on.gameObject.active)
		{
			on.SetActiveRecursively(false);
			off.SetActiveRecursively(true);
			SwitchTarget.rotateSpeed = offSpeed;
		}
		else if (off.gameObject.active)
		{
			on.SetActiveRecursively(true);
			off.SetActiveRecursively(false);
			SwitchTarget.rotateSpeed = onSpeed;
		}
	}
}
