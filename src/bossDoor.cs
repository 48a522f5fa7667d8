/*
 * Acts as a level gate when the player enters, in one of three roles chosen by flags. key spawns a
 * puff, plays the open animation, hides the blocker and removes itself. spaceKey tells the player
 * "cutscenebeat2" and raises three steps. close shuts the door, waits, then signals the player and
 * ends the level through scoreKeeper. OnTriggerEnter is a coroutine so that close can wait.
 */
using UnityEngine;
using System.Collections;


public class bossDoor : MonoBehaviour 
{
	
	public Animation animationTarget;
	public bool key;
	public bool spaceKey;
	public bool close;
	public GameObject blocker;
	public GameObject keyPoof;
	public GameObject appearingStuff;
	public GameObject step1;
	public GameObject step2;
	public GameObject step3;
	
	
	
	public bossDoor ()
	{
		
		
	}
	
	//use this for activation type actions
	public IEnumerator OnTriggerEnter(Collider other){
		
		//check if the object is tagged "Player"
		if(other.gameObject.CompareTag ("Player"))
		{
			
			if (key)
			{
				Instantiate(keyPoof, transform.position, transform.rotation);
				animationTarget.CrossFade ("open");
				blocker.gameObject.SetActiveRecursively(false);
				Destroy (gameObject);
			}
			
			
			
			
			if (spaceKey)
			{
				other.gameObject.SendMessage("cutscenebeat2");
				
				Instantiate(keyPoof, transform.position, transform.rotation);
				iTweenEvent.GetEvent(step1, "moveUp").Play ();
				iTweenEvent.GetEvent(step2, "moveUp").Play ();
				iTweenEvent.GetEvent(step3, "moveUp").Play ();
				
				Destroy (gameObject);
				
			}
			
			// The flags are checked independently, not as else-if, so more than one branch can run
			// in a single entry.
			if (close)
			{
				var dude = GameObject.Find("dude");
				animationTarget.CrossFade ("close");
				
				// The half second lets the close animation play before the level is ended.
				yield return new WaitForSeconds(0.5f);
				
				scoreKeeper endScript2;
				// dude was found before the wait; the scoreKeeper comes from that object, not from
				// other.
				endScript2 = dude.GetComponent<scoreKeeper>();
				
				other.gameObject.SendMessage("beatLevel");
				other.gameObject.SendMessage("removeSpeed");
				endScript2.endLevel();
				
			}
				
				
		}
	}
	
}
