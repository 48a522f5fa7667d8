/*
 * Blows up a charge once the player walks into this trigger. In normal mode it pops the switch art
 * and starts blast. In cinematic mode it runs cutscene instead, which starts the same blast and
 * also drives the "dude" object's PlatformController through a scripted move and a cutscene end.
 * blast waits timeToBoom, spawns two explosions 0.2 s apart at exPlacement, removes the TNT art
 * and destroys this object 4.5 s later.
 */
using UnityEngine;
using System.Collections;


public class bossBoomTrigger : MonoBehaviour 
{
	
	public GameObject exPlacement;
	public GameObject explosives;
	public bool cinematic;
	public GameObject target;
	public GameObject switchArt;
	public float timeToBoom;
	public bool tnt;
	public Animation animationTarget;
	public GameObject tntArt;
	
	public bossBoomTrigger ()
	{
		// With this default the whole run from entry to self-destruction takes 2.5 + 0.2 + 4.5 =
		// 7.2 s.
		timeToBoom = 2.5f;

	}
	
	
	public void OnTriggerEnter(Collider other){
		
		if(other.gameObject.CompareTag ("Player"))
		{
			// The charge blows once: a second entry before this trigger is removed does nothing.
			GetComponent<Collider>().enabled = false;
			if (cinematic == false)
			{
			iTweenEvent.GetEvent (switchArt, "pop").Play ();
			StartCoroutine(blast());
			}
			
			// Only one of the two branches runs, because cinematic is not changed before this
			// check; cutscene clears it only after its first wait.
			if (cinematic == true)
			StartCoroutine(cutscene());
			
			
			
			
		}
	}
	
	
	public IEnumerator blast (){
		yield return new WaitForSeconds(timeToBoom);
		
		Instantiate(explosives, exPlacement.gameObject.transform.position, exPlacement.gameObject.transform.rotation);
		Destroy (tntArt);
		yield return new WaitForSeconds(0.2f);
		
		Instantiate(explosives, exPlacement.gameObject.transform.position, exPlacement.gameObject.transform.rotation);
		
		yield return new WaitForSeconds(4.5f);
		
		
		
		
		// Destroying this object also stops any coroutine still running on it. cutscene finishes
		// after 0.5 + 4 = 4.5 s, and timeToBoom is not negative, so it always ends before this
		// point.
		Destroy (gameObject);

	}
	
	public IEnumerator cutscene (){
		iTweenEvent.GetEvent (switchArt, "pop").Play ();
		StartCoroutine(blast());
		target = GameObject.Find("dude");
		PlatformController jumpScript;
		jumpScript = target.GetComponent<PlatformController>();
		
		yield return new WaitForSeconds(0.5f);

		jumpScript.cutsceneRight();
		cinematic = false;
		

		
		yield return new WaitForSeconds(4f);
		
		jumpScript.cutsceneEnd();
		
		
		}
	
	
}
