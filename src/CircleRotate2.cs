/*
 * Vector3.down times -2 points up, so this spins about local Y at 2 degrees per second.
 */
using UnityEngine;

public class CircleRotate2 : MonoBehaviour
{
	public virtual  void Update () 
	{
		transform.Rotate(Vector3.down * Time.deltaTime * -2);
	}
}
