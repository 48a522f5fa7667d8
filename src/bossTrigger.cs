/*
 * When a baddie-tagged object enters, the first set flag picks the action: far and middle both
 * send "far", near sends "reset", and shoot fires bossShooter's cannon.
 */
using UnityEngine;

public class bossTrigger : MonoBehaviour 
{
	public GameObject Boss;
	public bool far;
	public bool near;
	public bool middle;
	public bool shoot;
	public GameObject bossShooter;
	
	
	
	public bossTrigger ()
	{
		
		
	}
	
	//use this for trigger actions
	public void OnTriggerEnter(Collider other){
		
		if(other.gameObject.CompareTag("baddie"))
		{
			Debug.Log("hit");
			// This is an else-if chain, so with several flags set only the earliest one acts.
			// DontRequireReceiver avoids an error when the object has no such method.
			if (far)
			{
				other.gameObject.SendMessage("far", SendMessageOptions.DontRequireReceiver);
			}
			else if (near)
			{
				other.gameObject.SendMessage("reset", SendMessageOptions.DontRequireReceiver);
			}
			else if (middle)
			{
				other.gameObject.SendMessage("far", SendMessageOptions.DontRequireReceiver);
			}
			
			else if (shoot)
			{
				bossCannon cannonScript;
				cannonScript = bossShooter.GetComponent<bossCannon>();
				
				cannonScript.shoot();
				
				
			}
			
		}
		
	}
	
	
	
	
	
}
