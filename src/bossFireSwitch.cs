/*
 * Acts as a floor switch. Every player entry plays the mushpop wiggle. Only the first entry starts
 * bossRockBlock.ActionFire on actionScript and plays growSound, and the pushed flag latches that.
 */
using UnityEngine;

public class bossFireSwitch : MonoBehaviour 
{
	public GameObject itemToWiggle;
	public GameObject particlePoof;
	public bool used;
	public GameObject target;
	public AudioSource growSound;
	public bool bouncer;
	public bool checkPoint;
	public GameObject actionScript;
	public bool needsZoom;
	public GameObject cam;
	public int zoomLength;
	public bool pushed;
	
	public bossFireSwitch ()
	{
		zoomLength = 2;

	}
	
	public void OnTriggerEnter(Collider other){
		
		//check if the object is tagged "Player"
		if(other.gameObject.CompareTag("Player"))
		{
			iTweenEvent.GetEvent(itemToWiggle, "mushpop").Play ();
			// Nothing here resets pushed, so later entries only wiggle the item.
			if (pushed == false)
			{
			target = GameObject.Find("dude");
			bossRockBlock action;
			action = actionScript.GetComponent<bossRockBlock>();
			// The coroutine is started by this switch, so it is bound to this MonoBehaviour;
			// disabling or destroying the switch would stop the fire sequence partway.
			StartCoroutine(action.ActionFire());
			growSound.Play ();
			
			pushed = true;
			}
		}
	}
	
	
	public void OnTriggerExit(Collider other)
	{
		//check if the object is tagged "Player"
		if(other.gameObject.CompareTag("Player"))
		{
		}
		
		
		
	}
	
}
