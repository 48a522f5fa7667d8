/*
 * Zeroes the local rotation at start, then spins the object each frame at its per-axis rates in
 * degrees per second.
 */
using UnityEngine;

public class ObjectSpin : MonoBehaviour
{
	public float DegreesX;
	public float DegreesY;
	public float DegreesZ;

	public virtual  void Start () 
	{
		transform.localRotation = Quaternion.identity;
	}
	
	public virtual  void Update () 
	{
	    transform.Rotate(DegreesX * Time.deltaTime, DegreesY * Time.deltaTime, DegreesZ * Time.deltaTime);
	}
}
