/*
 * Spins this object about its local z axis at rotateSpeed degrees per second.
 */
using UnityEngine;

public class Rotater : MonoBehaviour
{
	public float rotateSpeed;

	public void Update(){
		transform.Rotate(0, 0, rotateSpeed * Time.deltaTime);
	}
}
