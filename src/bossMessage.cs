using UnityEngine;

/// <summary>
/// Shows a message object the first time the player enters.
/// </summary>
public class bossMessage : MonoBehaviour 
{
	
	
	public GameObject message;
	
	
	// Use this for initialization
	public bossMessage ()
	{
		
	}
	
	public void OnTriggerEnter(Collider other){
		//check if the object is tagged "Player"
		if(other.gameObject.CompareTag("Player"))
		{
			
			message.gameObject.SetActiveRecursively(true);
			// Disabling the collider keeps this one-shot without destroying the object.
			GetComponent<Collider>().enabled = false;
		}
		
	}
	
	
}
