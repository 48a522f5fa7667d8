/*
 * An enemy that, while enabled, attacks first after 2 seconds and then every 3 seconds. Each
 * attack plays a sound, blends the "attack" animation and, after shootDelay, calls shooting on the
 * linked projectileTurret. Start disables the object unless test is set, which also stops the
 * repeating attack through OnDisable. snowball removes one health point and fireBreath removes a
 * given amount; once health drops below 1, both remove the hit trigger, spawn poof effects, award
 * boss points through the player's scoreKeeper and destroy the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class boogers : MonoBehaviour {

	
	public float	shootDelay;
	
	public	int		health = 1;
	
	public GameObject	particlePoof;
	
	public GameObject targetA;
	public GameObject targetB;
	
	public Animation animationTarget;
	
	public bool	shot;
	
	public AudioSource		baddieHitSound;
	public GameObject		self;
	public GameObject		flatPoof;
	public GameObject		baddieTrigger;
	
	public GameObject		 PartBurned;
	
	
	
	public bool	 	test;
	
	
	private 		 Transform thisTransform;
	public  int		smoothTime = 2;
	public  float    xOffset = 1f;
	public  float    yOffset = 1f;   
	private Vector2  velocity;
	
	public 		projectileTurret shooter;
	
	public AudioSource		boogersSound;
	
	
	public GameObject target;
	
	public void Start () {
		// OnEnable has already run by now, so disabling here triggers OnDisable, which cancels the
		// attack it scheduled.
		if(test == false){
			this.gameObject.SetActive(false);
		}

		
		Debug.Log ("snot attack");
		
		// Putting attack on layer 2 keeps it above idle, which stays on the default layer 0 and
		// loops.
		animationTarget["attack"].layer = 2;
		
		thisTransform = transform;
		
		
		// snowball and fireBreath read scoreKeeper from this object, so they rely on Start having
		// found "dude".
		target = GameObject.Find ("dude");
		  
		animationTarget.GetComponent<Animation>()["idle"].wrapMode = WrapMode.Loop;
		animationTarget.Play("idle");

	}

	
	public void OnEnable(){
		InvokeRepeating("attack", 2, 3);
	}

	public void OnDisable(){
		boogersSound.Stop();
		CancelInvoke("attack");
	}
	
	public void attack(){
		boogersSound.Play();

		Debug.Log ("snot attack");
		animationTarget.Blend("attack");
		
		StartCoroutine(shoot());
	}
	
		//First, delay until the animation hits the stomp on the ground that I have set up
	public IEnumerator shoot () {
			yield return new WaitForSeconds (shootDelay);
			shooter.shooting ();
	}
	
	public void flyRight(){
		animationTarget.Play("Take 001");
		transform.eulerAngles = new Vector3(0,270,0);
	}

	public void flyLeft(){
		animationTarget.Play("Take 001");
		transform.eulerAngles = new Vector3(0,90,0);
	}
	
	
	public IEnumerator snowball(){
		
		scoreKeeper someScript = target.GetComponent<scoreKeeper>();
		
		baddieHitSound.Play();
		// With the default health of 1, a single snowball kills.
		health = health - 1;
		
		//If they're dead, do flat mesh, then particles.  Destroy.
		if(health < 1){
			shot = true;
			Destroy(baddieTrigger);
			yield return new WaitForSeconds(0.1f);
			iTweenEvent.GetEvent (self, "shrink").Play (); 
			Instantiate(flatPoof, transform.position, Quaternion.identity);
			yield return new WaitForSeconds(0.3f);
			Instantiate(particlePoof, transform.position, Quaternion.identity);
			
			someScript.baddiePointBoss();
			
			Destroy(gameObject);
			
		}		
	}
	
		public IEnumerator fireBreath(int damage){
		
		scoreKeeper someScript = target.GetComponent<scoreKeeper>();
		
		baddieHitSound.Play();
		// For example, health 1 with damage 3 gives -2, which still passes the health < 1 test.
		// Unlike snowball, there is no shrink tween and no wait between the effects.
		health = health - damage;
		
		//If they're dead, do flat mesh, then particles.  Destroy.
		if(health < 1){
			shot = true;
			Destroy(baddieTrigger);
			yield return new WaitForSeconds(0.1f);
			
			Instantiate(PartBurned, transform.position, Quaternion.identity);
			
			Instantiate(flatPoof, transform.position, Quaternion.identity);
			Instantiate(particlePoof, transform.position, Quaternion.identity);
										
			someScript.baddiePointBoss();
			
			Destroy(gameObject);
			
		}	
		
	}
	
	/// <summary>
	/// Shrinks and destroys after one second, without scoring or spawning effects.
	/// </summary>
	public IEnumerator OnDeath(){
		//trigger shrink animation
		iTweenEvent.GetEvent (self, "shrink").Play (); 
		
		yield return new WaitForSeconds(1);
		Destroy(gameObject);
	}
}
