using UnityEngine;

public class camHub : MonoBehaviour
{
	
	//used in the hub scene
	public Transform target;
	
	
	// Use this for initialization
	public camHub ()
	{
	
	}
	
	//use late update to make the camera point to the premiere platform.
	public void LateUpdate () 
	{
	// LateUpdate aims after the target has moved this frame, avoiding a one-frame lag.
	transform.LookAt(target);
		
	}
}
