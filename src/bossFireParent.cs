/*
 * Adds an empty behaviour: it has no fields, and Update does nothing.
 */
using UnityEngine;

public class bossFireParent : MonoBehaviour
{
	
	public bossFireParent ()
	{
		
	}
	
	void Update () {
		
	}
}
