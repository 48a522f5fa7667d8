/*
 * Runs a boss fight in which a top spider throws bombs from fixed spawn points while a bottom
 * spider runs across the arena and can be hit. MainAttack drives one round of three bomb volleys
 * and then starts bottomAttack. A stomp that reaches hit through OnTriggerEnter hides one health
 * segment, turns the collider off and starts the next round through restartAttack, until the last
 * segment starts bossDeath. The fields health, canHit and the collider decide whether a hit
 * counts, and firstattack adds bomb runners to every round after the first. startHealth must run
 * before any hit so that the segment references are set.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class boss3 : MonoBehaviour {

	public GameObject Top;
	public GameObject Bottom;
	public GameObject topSpawn1;
	public GameObject topSpawn2;
	public GameObject topSpawn3;
	public GameObject BottSpawn1;
	public GameObject BottSpawn2;
	public GameObject bombRunner;
	public GameObject bombSpawn1;
	public GameObject bombSpawn2;
	public GameObject mutoid;
	public Animation topSpider;
	public Animation bottomSpider;
	public int health = 5;
	public GameObject poof;
	public GameObject poofattach;
	public bool canHit = true;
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
	public int damage = 1;
	public GameObject bossCannon;
	public AudioSource SoundBossDeath;
	public AudioSource songKeyMusic;
	public AudioSource soundBossLaugh;
	public AudioSource soundBossHit;
	public AudioSource soundBossIntro;
	public AudioSource soundBossTrain;


	public GameObject mainPlayer;
	public Transform thisTransform;
	public GameObject hud;
	
	public bool canStartAttack = true;
	public GameObject squid;
	public GameObject partics;
	public projectileTurret rightBomb;
	public projectileTurret leftBomb;
	public GameObject rightBombParts;
	public GameObject leftBombParts;
	
	public GameObject deadSpider;
	public Animation deadSpiderAnim;
	public GameObject finalPoof;
	public GameObject finalPoofPlace;
	public float finalExplodeTime = 1.0f;
	public GameObject removeRock;
	public GameObject rock;
	
	public bool firstattack = true;
	public GameObject deathObject;
	
	
	/// <summary>
	/// Caches scene objects by name. The run clip loops so the bottom spider keeps running while it
	/// crosses the arena, and the hit clip plays at 0.6 speed.
	/// </summary>
	public virtual void Start () {
		letterbox = GameObject.Find("bg3");
		cam = GameObject.Find("cam2");
		thisTransform = transform;
		mainPlayer = GameObject.Find("dude");
		bottomSpider["run"].wrapMode =  WrapMode.Loop;
		bottomSpider["hit"].speed = .6f;
	}
	
		/// <summary>
		/// Turns the health bar on and waits 0.3 s before looking up its segments, because
		/// GameObject.Find only returns active objects. hit needs bhealtha to bhealthc to be set
		/// before it uses them.
		/// </summary>
		public virtual IEnumerator startHealth() {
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
	/// After 4 s, sets health back to 3 and shows the three segments that hit hides, so the boss
	/// can again take three hits.
	/// </summary>
	public virtual IEnumerator refillHealth() {
		yield return new WaitForSeconds(4);
		health = 3;
		bhealtha.gameObject.SetActiveRecursively(true);
		bhealthb.gameObject.SetActiveRecursively(true);
		bhealthc.gameObject.SetActiveRecursively(true);
	}
	
	

	/// <summary>
	/// One round lasts about 12 s. Volleys fire at 0 s, 4 s and 8 s with the top spider at spawn 1,
	/// 2 and then 1 again. At 12 s it moves to spawn 3 and the bottom spider charges. The emitters
	/// are turned on here and off inside throwBombs.
	/// </summary>
	public virtual IEnumerator MainAttack () {
		rightBombParts.GetComponent<ParticleEmitter>().emit = true;
		leftBombParts.GetComponent<ParticleEmitter>().emit = true;
		StartCoroutine(throwBombs());
		Debug.Log("pos1");
		Top.transform.position = topSpawn1.transform.position;
		topSpider.Play("Bombthrow");
		// Bomb runners join only after restartAttack has cleared firstattack, so the first round
		// has none.
		if(firstattack == false) StartCoroutine(bomb1());
		yield return new WaitForSeconds(4);
		Debug.Log("Bomb Attack 1");
		rightBombParts.GetComponent<ParticleEmitter>().emit = true;
		leftBombParts.GetComponent<ParticleEmitter>().emit = true;
		StartCoroutine(throwBombs());
		Debug.Log("pos2");
		Top.transform.position = topSpawn2.transform.position;
		topSpider.Play("Bombthrow");
		
		yield return new WaitForSeconds(4);
		rightBombParts.GetComponent<ParticleEmitter>().emit = true;
		leftBombParts.GetComponent<ParticleEmitter>().emit = true;
		StartCoroutine(throwBombs());
		Debug.Log("Bomb Attack 2");
		Debug.Log("pos3");
		Top.transform.position = topSpawn1.transform.position;
		topSpider.Play("Bombthrow");
		
		yield return new WaitForSeconds(4);
		
		Top.transform.position = topSpawn3.transform.position;
		bottomAttack();
	}
	
	/// <summary>
	/// Runs alongside MainAttack. It fires the left turret 1.5 s in and the right one 0.67 s later,
	/// turning the emitters off along the way, and it ends well inside MainAttack's 4 s wait.
	/// </summary>
	public virtual IEnumerator throwBombs() {
		yield return new WaitForSeconds(1.5f);
		rightBombParts.GetComponent<ParticleEmitter>().emit = false;
		leftBomb.shooting();
		yield return new WaitForSeconds(.67f);
		leftBombParts.GetComponent<ParticleEmitter>().emit = false;
		rightBomb.shooting();
		
	}

	/// <summary>
	/// Puts the bottom spider at its start point, turns it to 270 degrees yaw and plays the goleft
	/// tween. Enabling the collider here is what lets the boss be hit again after hit turned it
	/// off.
	/// </summary>
	public virtual void bottomAttack () {
		Debug.Log("Bottom Attack1");
		Bottom.transform.position = BottSpawn1.transform.position;
		
		iTweenEvent.GetEvent(Bottom, "goleft").Play();
		Bottom.transform.eulerAngles = new Vector3(0, 270, 0);
		bottomSpider.Play("run");
		GetComponent<Collider>().enabled = true;
		soundBossTrain.Play();
	}

	/// <summary>
	/// firstattack is cleared first, so the MainAttack started 5 s later spawns bomb runners. The
	/// last 3 s wait has nothing after it.
	/// </summary>
	public virtual IEnumerator restartAttack () {
		firstattack = false;
		yield return new WaitForSeconds(2);
		Bottom.transform.position = BottSpawn1.transform.position;
		yield return new WaitForSeconds(3);
		soundBossLaugh.Play();
		StartCoroutine(MainAttack());
		yield return new WaitForSeconds(3);
		
		
	}
	
	/// <summary>
	/// InvokeRepeating calls this every 8 s once a torpedo enters. It moves this object to the
	/// world origin before the swing and lets particles emit for 1 s through stopParts.
	/// </summary>
	public virtual void attackSwing () {
		transform.position = new Vector3(0, 0, 0);
		topSpider.Play("attack");
		partics.GetComponent<ParticleEmitter>().emit = true;
		StartCoroutine(stopParts());
	}

	/// <summary>
	/// Spawns five runners 2 s apart at spawn 2, 1, 2, 1, 2. The last one appears 8 s in, at the
	/// same moment as MainAttack's third volley.
	/// </summary>
	public virtual IEnumerator bomb1 () {
		Instantiate(bombRunner, bombSpawn2.transform.position , bombSpawn2.transform.rotation);
		yield return new WaitForSeconds(2);
		Instantiate(bombRunner, bombSpawn1.transform.position , bombSpawn1.transform.rotation);
		yield return new WaitForSeconds(2);
		Instantiate(bombRunner, bombSpawn2.transform.position , bombSpawn2.transform.rotation);
		yield return new WaitForSeconds(2);
		Instantiate(bombRunner, bombSpawn1.transform.position , bombSpawn1.transform.rotation);
		yield return new WaitForSeconds(2);
		Instantiate(bombRunner, bombSpawn2.transform.position , bombSpawn2.transform.rotation);
	}
	
	public virtual IEnumerator stopParts () {
		yield return new WaitForSeconds(1);
		partics.GetComponent<ParticleEmitter>().emit = false;
	}
	
	/// <summary>
	/// Health values other than 1 to 3 only show the poof and play the sound. The checks go from 1
	/// up to 3, so one hit lowers health by one step: at health 2 the second block sets it to 1,
	/// and the check for 1 has already run. Example: at 3 it hides bhealthc and restarts the round,
	/// at 2 it hides bhealthb and restarts, and at 1 it hides bhealtha and starts bossDeath.
	/// </summary>
	public virtual IEnumerator hit () {
		if (canHit == true) {
			Instantiate(poof, poofattach.transform.position , poofattach.transform.rotation);
			soundBossHit.Play();
			if(health == 1){
				{
					StartCoroutine(bossDeath());
					bhealtha.gameObject.SetActiveRecursively(false);
					health = 0;
				}
					GetComponent<Collider>().enabled = false;
			}
			if(health == 2){
				{
					StartCoroutine(restartAttack()); 
					bhealthb.gameObject.SetActiveRecursively(false);
					health = 1;
					bottomSpider.Play("hit");
					GetComponent<Collider>().enabled = false;
					canHit = false;
				}
			}
			if(health == 3){
				{
					StartCoroutine(restartAttack()); 
					bhealthc.gameObject.SetActiveRecursively(false);
					health = 2;
					bottomSpider.Play("hit");
					GetComponent<Collider>().enabled = false;
					canHit = false;
				}
			}
		}
		// canHit comes back after 1 s, but while the collider is off a new hit also needs
		// bottomAttack to turn it on again.
		yield return new WaitForSeconds(1);
		canHit = true;
	}

	/// <summary>
	/// Removes the fight music object if it exists, then plays the death sound 1.2 s later.
	/// </summary>
	public virtual IEnumerator BossDeathAudio () {
		var gameMusic = GameObject.Find("bossMusic");
		if(gameMusic) Destroy(gameMusic);
		yield return new WaitForSeconds(1.2f);
		SoundBossDeath.Play();
	}
	
	/// <summary>
	/// At 0 s this clears objects tagged destroyall, stops the repeating swings and starts the
	/// cutscene. At 3 s it shows the dead spider and starts finalExplode. At 9 s it removes the
	/// death sound object and plays the key reveal. At 14 s it hands control back through
	/// cutsceneEnd.
	/// </summary>
	public virtual IEnumerator bossDeath () {
			GameObject[] clones = GameObject.FindGameObjectsWithTag("destroyall");
			foreach(GameObject clone in clones) Destroy(clone);
			StartCoroutine(BossDeathAudio());
			GetComponent<Collider>().enabled = false;
			// This local hides the cam field, so the field is reached through this.cam.
			cameraWithYoffset cam = this.cam.GetComponent<cameraWithYoffset>();
			PlatformController dude = mainPlayer.GetComponent<PlatformController>();
			dude.cutsceneMain();
			cam.boss();
			CancelInvoke("attackSwing");
			bottomSpider.Stop("run");
			yield return new WaitForSeconds(3);
			deathObject.gameObject.SetActiveRecursively(true);
			deadSpiderAnim.Play("die");
			StartCoroutine(finalExplode());
				yield return new WaitForSeconds(1);
			yield return new WaitForSeconds(5);
		
			var deathSound = GameObject.Find("soundBossDeath");
			if(deathSound) Destroy(deathSound);
			iTweenEvent.GetEvent(key, "keyMove").Play();
			iTweenEvent.GetEvent(key, "spin").Play();
			songKeyMusic.Play();
			cam.key();
			yield return new WaitForSeconds(5);
			dude.cutsceneEnd();
	}
	
	public virtual void OnTriggerEnter( Collider other){
	
		// A foot entering the trigger counts as a stomp, and hit uses canHit to ignore repeats.
		if (other.gameObject.CompareTag("foot")){
			StartCoroutine(hit());

		}
		
		if (other.gameObject.CompareTag("Player")){
			other.gameObject.BroadcastMessage("ApplyDamage", damage);
		}
		

		
		// canStartAttack lets only the first torpedo start the swings. After that torpedoes do
		// nothing here, and only bossDeath cancels the repeat.
		if (other.gameObject.CompareTag("torpedo")){
			if(canStartAttack == true){
				Debug.Log("invoke the wrath of the Paperpus");
				InvokeRepeating("attackSwing", 1, 8);
				canStartAttack = false;
			}
		}
	}
	
	//start boss intro
	public virtual void introScene (){
		// The intro bombs run on their own timer, while the intro clip, the sound and a 1 s
		// particle burst all start at once.
		StartCoroutine(throwIntroBombs());
		topSpider.Play("intro");
		soundBossIntro.Play();
		partics.GetComponent<ParticleEmitter>().emit = true;
		StartCoroutine(stopParts());
	}
	
	/// <summary>
	/// Fires the left turret 4.26 s after the intro starts and the right one 0.7 s after that.
	/// </summary>
	public virtual IEnumerator throwIntroBombs() {
		yield return new WaitForSeconds(4.26f);
		leftBomb.shooting();
		yield return new WaitForSeconds(.7f);
		leftBombParts.GetComponent<ParticleEmitter>().emit = false;
		rightBomb.shooting();
		
	}
	
	
	/// <summary>
	/// Starts finalExplodeTime after bossDeath shows the dead spider. One second after the first
	/// poof it makes rock non-kinematic so physics moves it, and marks the spot with a second poof.
	/// </summary>
	public virtual IEnumerator finalExplode () {
		yield return new WaitForSeconds(finalExplodeTime);
		Instantiate(finalPoof, finalPoofPlace.transform.position , finalPoofPlace.transform.rotation);
			yield return new WaitForSeconds(1);
		rock.gameObject.GetComponent<Rigidbody>().isKinematic = false;
		
		Instantiate(finalPoof, removeRock.transform.position , removeRock.transform.rotation);
	}
}
