/*
 * When an object tagged Player enters the trigger, it plays the "mushpop" tween on itemToWiggle.
 * If bouncer is set, it also spawns one badGuy at spawnPoint and plays growSound. canShoot gates
 * the spawn so that later entries do nothing until makeTrue runs as a coroutine: it plays
 * BoomSound after half a second, shakes cam2 three seconds in, and reopens the gate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class bombSpawn : MonoBehaviour {
	
	public GameObject		itemToWiggle;
	public GameObject		particlePoof;
	public bool			used;
	public GameObject		target;
	public AudioSource		growSound;
	public bool			bouncer;
	public bool			checkPoint;
	public GameObject		shooter;
	public GameObject		spawnPoint;
	public GameObject		badGuy;
	public GameObject		poofOne;
	public bool			canShoot = true;
	public AudioSource		BoomSound;
	
	
	public void OnTriggerEnter (Collider other) {

		if(other.gameObject.CompareTag ("Player")){
			iTweenEvent.GetEvent (itemToWiggle, "mushpop").Play ();

		//If it's the action Bumper! BAMF off the directions is says	
			if (bouncer){
				target = GameObject.Find("dude");
				if(canShoot){
					poofOne = (GameObject)Instantiate (badGuy, spawnPoint.transform.position, Quaternion.identity);
					growSound.Play();
					// Cleared here so every later Player entry skips the spawn until makeTrue sets
					// it back to true.
					canShoot = false;
				}
			}
		}
	}
	
	public void OnTriggerExit(Collider other){
		if(other.gameObject.CompareTag ("Player")){
			
		}
	}
	
	public IEnumerator makeTrue(){
		GameObject cam2 = GameObject.Find("cam2");
		yield return new WaitForSeconds(0.5f);
		BoomSound.Play();
		yield return new WaitForSeconds(2.5f);
		iTweenEvent.GetEvent (cam2, "Shake").Play ();
		canShoot = true;
	}
}
