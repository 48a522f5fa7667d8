/*
 * Runs a boss fight. Start finds scene objects by name, loops the idle animation and, after 2.3
 * seconds, shows the health bar and looks up its five segments. Trigger contacts drive the fight:
 * player bullets start hit, and touching the player broadcasts ApplyDamage. Each counted hit
 * lowers health and hides one segment, and reaching zero starts bossDeath. That timed cutscene
 * clears tagged objects, hands control to the player and camera scripts, and reveals the key.
 * Movement phases are named iTweenEvent tweens on this object, played by Buzz, far and reset.
 */
using System.Collections;
using UnityEngine;

public class Boss1 : MonoBehaviour
{
	public GameObject mutoid;
	public Animation mutoidAnim;
	public int health;
	public GameObject poof;
	public GameObject poofattach;
	public bool canHit;
	public GameObject key;
	public GameObject controls;
	public GameObject letterbox;
	public GameObject cam;
	public GameObject bossHealth;
	public GameObject bhealtha;
	public GameObject bhealthb;
	public GameObject bhealthc;
	public GameObject bhealthd;
	public GameObject bhealthe;
	public int damage;
	public GameObject bossCannon;
	public AudioSource SoundBossDeath;
	public AudioSource songKeyMusic;
	public AudioSource soundBossLaugh;
	public AudioSource soundBossHit;
	public GameObject mainPlayer;
	public Transform thisTransform;
	public GameObject hud;
	public GameObject[] bossMain;

	public Boss1 ()
	{
		 health = 5;
		 canHit = true;
		 damage = 1;
	}
	
	public virtual   IEnumerator Start () 
	{
		letterbox = GameObject.Find("bg3");
		cam = GameObject.Find("cam2");
		iTweenEvent.GetEvent( this.gameObject, "buzz" ).Play();
		
		thisTransform = transform;
		
		mainPlayer = GameObject.Find("dude");
		
		mutoidAnim["idle"].wrapMode = WrapMode.Loop;
		mutoidAnim.Play("idle");
		
		// The laugh and health bar come after two seconds, and the segment lookup waits another
		// 0.3 seconds until the bar is active, because GameObject.Find only returns active
		// objects.
		yield return new WaitForSeconds(2);
		soundBossLaugh.Play();
		bossHealth = GameObject.Find("bossHealth");
		bossHealth.gameObject.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(0.3f);
		bhealtha = GameObject.Find("bhealtha");
		bhealthb = GameObject.Find("bhealthb");
		bhealthc = GameObject.Find("bhealthc");
		bhealthd = GameObject.Find("bhealthd");
		bhealthe = GameObject.Find("bhealthe");
	}
	
	/// <summary>
	/// After four seconds, sets health to 3 and shows segments a to c, the set hit expects at that
	/// level.
	/// </summary>
	public virtual   IEnumerator  refillHealth (){
		
		yield return new WaitForSeconds(4);
		health = 3;
		bhealtha.gameObject.SetActiveRecursively(true);
		bhealthb.gameObject.SetActiveRecursively(true);
		bhealthc.gameObject.SetActiveRecursively(true);
	}
	
	public virtual   IEnumerator  Buzz (){
		Debug.Log ("buzz");
		iTweenEvent.GetEvent( this.gameObject, "buzz" ).Play();
		yield return new WaitForSeconds(2);
		soundBossLaugh.Play();
	}
	
	public virtual  void far () {
		Debug.Log( "far" );
		iTweenEvent.GetEvent( this.gameObject, "facePlayer" ).Play();
		iTweenEvent.GetEvent( this.gameObject, "far" ).Play();
	}
	
	public virtual   IEnumerator  reset () {
		Debug.Log ("reset");
		iTweenEvent.GetEvent( this.gameObject, "reset" ).Play();
		yield return new WaitForSeconds(0.2f);
		iTweenEvent.GetEvent( this.gameObject, "faceRight" ).Play();
		iTweenEvent.GetEvent( this.gameObject, "buzz" ).Play();
		yield return new WaitForSeconds(2);
		soundBossLaugh.Play();
		}
	
	public virtual   IEnumerator  hit () {
		// While canHit is false, a bullet contact still starts this coroutine but changes nothing.
		if (canHit){
			mutoidAnim.CrossFade("hit");
			canHit = false;
			health = health -1;
			Instantiate(poof, poofattach.transform.position, poofattach.transform.rotation);
			soundBossHit.Play();
			
			// Segments go out from e down to a. Starting from 5, the first hit leaves 4 and hides
			// bhealthe, and the fifth leaves 0, hides bhealtha and starts bossDeath.
			if (health == 4){
				bhealthe.gameObject.SetActiveRecursively(false);
			}
			if (health == 3){
				bhealthd.gameObject.SetActiveRecursively(false);
			}
			if (health == 2){
				bhealthc.gameObject.SetActiveRecursively(false);
			}
			if (health == 1){
				bhealthb.gameObject.SetActiveRecursively(false);
			}
			if (health == 0){
				bhealtha.gameObject.SetActiveRecursively(false);
				StartCoroutine(bossDeath());
			}
			// Only a hit that counts re-enables hits, a second later.
			yield return new WaitForSeconds(1);
			canHit = true;
			mutoidAnim.CrossFade("idle");
		}
	}
	
	public virtual   IEnumerator  bossDeath (){
		// Destroys every object tagged destroyall before the cutscene begins.
		GameObject[] clones = GameObject.FindGameObjectsWithTag("destroyall");
		for (var i = 0; i < clones.Length; i++)
			Destroy (clones[i]);
		
		SoundBossDeath.Play();
		iTweenEvent.GetEvent( this.gameObject, "still" ).Play();
		iTweenEvent.GetEvent( this.gameObject, "spin" ).Play();
		
		// This local cam shadows the field, so the component is read through this.cam.
		cameraWithYoffset cam = this.cam.GetComponent<cameraWithYoffset>();
		this.bossCannon.gameObject.SetActiveRecursively(false);
		PlatformController dude = mainPlayer.GetComponent<PlatformController>();
		dude.cutsceneMain();
		cam.boss();
		// The spin runs for five seconds before the key tweens and the key music start.
		yield return new WaitForSeconds(5);
		
		iTweenEvent.GetEvent( key, "keyMove" ).Play();
		iTweenEvent.GetEvent( key, "spin" ).Play();
		var bossMusic = GameObject.Find("bossMusic");
		// The boss music object may already be gone, so it is destroyed only if found.
		if (bossMusic) Destroy(bossMusic);
		songKeyMusic.Play();
		cam.key();
		for (var i = 0; i < bossMain.Length; i++)
			bossMain[i].SetActive(false);
		yield return new WaitForSeconds(5);
		// Player control returns five seconds after the key sequence starts.
		dude.cutsceneEnd();
	}
	
	public virtual  void OnTriggerEnter ( Collider other ) {
		if (other.gameObject.CompareTag("goodBullet"))
			StartCoroutine(hit());

	    if (other.gameObject.CompareTag("Player"))
	        other.gameObject.BroadcastMessage("ApplyDamage", damage);
	}
}
