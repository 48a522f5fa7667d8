/*
 * Runs a five-hit boss fight. The first torpedo to enter the trigger starts attackSwing repeating
 * every 8 seconds. Each goodBullet goes through hit, which ignores further hits for a second,
 * lowers health and hides one of the five health bar pieces that startHealth found. At zero,
 * bossDeath clears enemies tagged destroyall and plays the death animation; 5 seconds later it
 * moves the key and switches the music, and after 5 more it ends the player's cutscene.
 * startHealth must run before hit reaches those checks, or the pieces are null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class boss2 : MonoBehaviour {
	
	public GameObject	mutoid;
	public Animation	mutoidAnim;
	
	public int		health = 5;
	
	public GameObject	poof;
	public GameObject	poofattach;
	
	public bool		canHit = true;
	
	public GameObject	key;
	
	public GameObject	controls;

	public GameObject	letterbox;
	
	public GameObject	cam;
	
	public GameObject	bossHealth;
	public GameObject	bhealtha;
	public GameObject	bhealthb;
	public GameObject	bhealthc;
	public GameObject	bhealthd;
	public GameObject	bhealthe;

	public	int		damage = 1;
	
	public GameObject	bossCannon;
	
	public AudioSource	SoundBossDeath;
	public AudioSource	songKeyMusic;
	public AudioSource	soundBossLaugh;
	public AudioSource	soundBossHit;

	public GameObject	mainPlayer;
	
	public Transform	thisTransform;
	
	public GameObject	hud;
	
	public bool		canStartAttack = true;
	public GameObject	squid;
	
	public GameObject partics;
	
	public IEnumerator Start () {
		
		letterbox = GameObject.Find("bg3");
		
		cam 	  = GameObject.Find("cam2");
		
		thisTransform = transform;
		
		mainPlayer 	  = GameObject.Find("dude");
		
		// idle loops on layer 1; attack, intro and hit on layer 2 play over it, and die on layer 3
		// overrides all. attack runs at 60% speed.
		mutoidAnim["idle"].wrapMode = WrapMode.Loop;
		mutoidAnim["idle"].layer = 1;
		mutoidAnim["attack"].layer = 2;
		mutoidAnim["intro"].layer = 2;
		mutoidAnim["hit"].layer = 2;
		mutoidAnim["die"].layer = 3;
		mutoidAnim["attack"].speed = 0.6f;
		
		mutoidAnim.Play("idle");
		
		yield return new WaitForSeconds (2);
	}
	
	public IEnumerator startHealth(){
		bossHealth = GameObject.Find("bossHealth");
		// GameObject.Find only returns active objects, so the bar is activated first and the
		// pieces are looked up 0.3 seconds later.
		bossHealth.gameObject.SetActiveRecursively(true);
		
		yield return new WaitForSeconds (0.3f);
		
		bhealtha = GameObject.Find("bhealtha");
		bhealthb = GameObject.Find("bhealthb");
		bhealthc = GameObject.Find("bhealthc");
		bhealthd = GameObject.Find("bhealthd");
		bhealthe = GameObject.Find("bhealthe");
	}
	
	public IEnumerator refillHealth(){
		yield return new WaitForSeconds (4);

		// Sets health to 3 and shows only pieces a, b and c, matching hit, where those pieces
		// stand for health 1 to 3.
		health = 3;
		
		bhealtha.gameObject.SetActiveRecursively(true);
		bhealthb.gameObject.SetActiveRecursively(true);
		bhealthc.gameObject.SetActiveRecursively(true);
	}

	public void attackSwing (){	
		mutoidAnim.Blend("attack");
		
		// Particles start here and are switched off one second later by bossTaunt.
		partics.GetComponent<ParticleEmitter>().emit = true;
		
		StartCoroutine(bossTaunt ());
	}
	

	public void introScene (){		
		mutoidAnim.Blend("intro");
		
		
		soundBossLaugh.Play();
		partics.GetComponent<ParticleEmitter>().emit = true;
		
		StartCoroutine(bossTaunt ());
	}
	

	
	public IEnumerator Buzz(){
		

		yield return new WaitForSeconds (2);
		
		soundBossLaugh.Play();
	}
	
	public void far(){
	}
	
	public IEnumerator reset(){
		
		yield return new WaitForSeconds(0.2f);

		yield return new WaitForSeconds (2);
		
		soundBossLaugh.Play();
		
	}
	
	public IEnumerator bossTaunt (){
		yield return new WaitForSeconds(1);
		partics.GetComponent<ParticleEmitter>().emit = false;
	}
	
	public IEnumerator hit (){
		//Stops the hits from going off too much
	
		if(canHit){
			// canHit is cleared at once, so calls arriving during the next second skip the whole
			// block and end immediately.
			mutoidAnim.CrossFade("hit");
			canHit = false;
			health = health - 1;
			Instantiate(poof, poofattach.transform.position, poofattach.transform.rotation);
			soundBossHit.Play();
			
			// Each piece stands for one remaining point. From 5, the first hit leaves 4 and hides
			// e, and the fifth leaves 0 and hides a.
			if(health == 4){
				bhealthe.gameObject.SetActiveRecursively(false);
			}
				
			if(health == 3){
				bhealthd.gameObject.SetActiveRecursively(false);
			}
			
			if(health == 2){
				bhealthc.gameObject.SetActiveRecursively(false);
			}
			
			if(health == 1){
				bhealthb.gameObject.SetActiveRecursively(false);
			}
			
			
			if(health == 0){
				bhealtha.gameObject.SetActiveRecursively(false);
			
				
				//Has to go after the health element because it calls destroyall, which would destroy the health.
				StartCoroutine(bossDeath());
			}
			
			yield return new WaitForSeconds(1);
			canHit = true;
		}
	}
	

	public IEnumerator bossDeath (){
		//Destroy all enemies that are left in the scene
		GameObject[] clones = GameObject.FindGameObjectsWithTag("destroyall");
		foreach(GameObject destroyClone in clones)
		{
			Destroy(destroyClone);
		}
		
		SoundBossDeath.Play();
		
		// Turning off the collider stops further bullet, player and torpedo contacts during the
		// death sequence.
		GetComponent<Collider>().enabled = false;
	    cameraWithYoffset cam = this.cam.GetComponent<cameraWithYoffset>();
	    PlatformController dude = mainPlayer.GetComponent<PlatformController>();
		dude.cutsceneMain();
		
	    cam.boss();
	    
	    // This stops the attack cycle a torpedo started, and stopping idle and attack leaves die
	    // to play alone.
	    CancelInvoke("attackSwing");
	    mutoidAnim.Stop("idle");
		mutoidAnim.Stop("attack");
	    
		mutoidAnim.Play("die");
		
		//boss Death animation
				
		yield return new WaitForSeconds(5);
		//The key
		
		iTweenEvent.GetEvent (key, "keyMove").Play ();
		iTweenEvent.GetEvent (key, "spin").Play ();
		
		GameObject gameMusic = GameObject.Find("bossMusic");
		
		// bossMusic is destroyed only if it is found; the key music plays either way.
		if(gameMusic)
			Destroy(gameMusic);
			
	    songKeyMusic.Play();
		
		cam.key();
		
		yield return new WaitForSeconds(5);
		
		dude.cutsceneEnd();
		

	}
	

	public void OnTriggerEnter (Collider other) {
		
		if(other.gameObject.CompareTag ("goodBullet")){
			StartCoroutine(hit());
		}
		
		if(other.gameObject.CompareTag ("Player")) {
			// Sends damage to ApplyDamage on the player object and all its children.
			other.gameObject.BroadcastMessage("ApplyDamage", damage);
		}
		
		if (other.gameObject.CompareTag ("torpedo") && canStartAttack){
			Debug.Log ("invoke the wrath of the Paperpus");
			// The first swing comes after 1 second, then one every 8 seconds; canStartAttack stops
			// later torpedoes from starting a second cycle.
			InvokeRepeating("attackSwing", 1, 8);
			canStartAttack = false;
		}
		
	}

}
