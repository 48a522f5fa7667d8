/*
 * Drives a boss enemy whose Update moves it in one of four flag-chosen modes: follow the object
 * named "dude", walk one way left or right, or swing between two points. The snowball coroutine
 * applies hits. A surviving hit turns off canFollow and canBeDamaged, plays a jump, shoot and land
 * sequence, then restores both. A fatal hit sets shot, which halts movement in Update, plays the
 * death effects, starts the barrier routine and destroys the object.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BossMiniC1 : MonoBehaviour
{
    public bool follows;
    public bool oneWayLeft;
    public bool oneWayRight;
    public bool flightPath;
    public bool boss;
    public bool mount;
    public int health = 1;
    public GameObject particlePoof;
    public GameObject targetA;
    public GameObject targetB;
    /// <summary>
    /// Used only by the flight path, as cycles per second: 0.1 gives one A-to-B-and-back swing
    /// every 10 seconds.
    /// </summary>
    public float speed = 0.1f;
    public Rigidbody mover;
    public Animation animationTarget;
    public bool shot;
    public AudioSource baddieHitSound;
    public GameObject self;
    public GameObject flatPoof;
    public GameObject baddieTrigger;
    public GameObject PartBurned;
    public GameObject Blocker;
    public AudioSource BlockerSound;
    public bool moves;
    public bool canFollow = true;
    public bool canBeDamaged = true;
    public projectileTurret shooter;
    public GameObject jetpackEmit;
    public GameObject jetpack;
    public GameObject target;
    /// <summary>
    /// Walking speed in whole units per second for the follow and one-way modes.
    /// </summary>
    public int smoothTime = 2;
    public float xOffset = 1f;
    public float yOffset = 1f;
    private Transform thisTransform;
    private Vector2 velocity;
    public void  Start (){
	animationTarget ["run"].layer = 1;
	animationTarget ["attack"].layer = 2;
	animationTarget ["hit"].layer = 2;
	animationTarget ["taunt"].layer = 2;
	animationTarget ["die"].layer = 3;
	animationTarget ["taunt"].speed = 1;
	animationTarget ["run"].speed = .5f;
	gameObject.SetActiveRecursively (false);
	animationTarget.GetComponent<Animation>() ["run"].wrapMode = WrapMode.Loop;
	thisTransform = transform;
	// Replaces any inspector value; snowball also reads the score and jump components from this
	// object.
	target = GameObject.Find ("dude");
	moves = true;
	if (flightPath) {
	    transform.eulerAngles = new Vector3 (0, 270, 0);
	}
    }
    public void  Update (){
	if (!shot) {
	    // Follow mode takes priority, but when moves is false this branch is skipped and the
	    // one-way and flight branches are tried instead.
	    if (follows && !shot && moves) {
		// The 2-unit margin on each side leaves a 4-unit dead zone where the boss stands still.
		// With the target at x 10 and the boss at x 7, 10 > 9, so it steps right.
		if (target.transform.position.x > thisTransform.position.x + 2) {
		    if (canFollow) {		
			transform.position += new Vector3 (smoothTime, 0, 0) * Time.deltaTime;
			animationTarget.Blend ("run");	
		    }
		    iTweenEvent.GetEvent (gameObject, "faceRight").Play ();
		}
		if (target.transform.position.x < thisTransform.position.x + -2) {
		    if (canFollow) {	
			transform.position += new Vector3 (-smoothTime, 0, 0) * Time.deltaTime;
			animationTarget.Blend ("run");	
		    }
		    iTweenEvent.GetEvent (gameObject, "faceLeft").Play ();
		}
		
		if (!canFollow) {
		    animationTarget.Blend ("idle");
		}
			}	else if ((oneWayLeft)) {
		transform.position += new Vector3 (-smoothTime, 0, 0) * Time.deltaTime;
		animationTarget.Play ("run");
		transform.eulerAngles = new Vector3 (0, 270, 0);
	    } else if ((oneWayRight)) {
		transform.position += new Vector3 (smoothTime, 0, 0) * Time.deltaTime;
		animationTarget.Play ("run");
		transform.eulerAngles = new Vector3 (0, 90, 0);
	    } else if ((flightPath)) {
		// period runs from 1 to 0 and back. At time 0 it is 1, placing the boss on targetA, and
		// with speed 0.1 it reaches 0, on targetB, at 5 seconds.
		var period = Mathf.Cos (Time.time * speed * 2 * Mathf.PI) * 0.5f + 0.5f;
		transform.position = targetA.transform.position * period + targetB.transform.position * (1 - period);
	    }
	}
	
    }
    public void flyRight (){
	animationTarget.Play ("Take 001");
	transform.eulerAngles = new Vector3 (0, 270, 0);
    }
    public void flyLeft (){
	animationTarget.Play ("Take 001");
	transform.eulerAngles = new Vector3 (0, 90, 0);
    }
    public void walkRight (){
	oneWayRight = true;
	oneWayLeft	= false;
    }
    public void walkLeft (){
	oneWayLeft = true;
	oneWayRight = false;
    }
        /// <summary>
        /// Coroutine run when the boss is hit. canBeDamaged blocks new hits during the roughly 10.3
        /// second airborne sequence and the death sequence, so a hit landing then deals no damage.
        /// </summary>
        public IEnumerator snowball(int damage) 
	{	
		scoreKeeper someScript = null;
		// When canBeDamaged is false the hit is ignored and someScript stays null; the death block
		// below also requires canBeDamaged, so it never reads it then.
		if (canBeDamaged)
		{	
		someScript = (scoreKeeper)target.GetComponent (typeof(scoreKeeper));
		PlatformController jumpScript = (PlatformController)target.GetComponent (typeof(PlatformController));
		canFollow = false;	
		baddieHitSound.Play ();
		Instantiate (flatPoof, transform.position, Quaternion.identity);	
		animationTarget.Stop ("run");	
		animationTarget.Blend ("taunt");
		health -= damage;	
		jumpScript.makeJumpBossBig();
		// On a fatal hit this block is skipped and canBeDamaged stays true, so the death block
		// runs in the same call. For example, health 1 with damage 1 gives 0 and goes straight to
		// dying.
		if (health > 0){
		// The waits below add up to 8.3 seconds before hits count again; canFollow returns 0.8
		// seconds earlier.
		canBeDamaged = false;	
		jetpackEmit.GetComponent<ParticleEmitter>().emit = true;
		iTweenEvent.GetEvent (gameObject, "bossJump").Play ();
		yield return new WaitForSeconds(2);
		jetpackEmit.GetComponent<ParticleEmitter>().emit = false;
		shooter.shooting();
		yield return new WaitForSeconds(.5f);		
		yield return new WaitForSeconds(.5f);	
		shooter.shooting();
		yield return new WaitForSeconds(2);
		jetpackEmit.GetComponent<ParticleEmitter>().emit = true;
		iTweenEvent.GetEvent (gameObject, "bossLand").Play ();
		yield return new WaitForSeconds(2.5f);
		jetpackEmit.GetComponent<ParticleEmitter>().emit = false;	
		jumpScript.makeJump ();
		canFollow = true;
		yield return new WaitForSeconds(.8f);	
		canBeDamaged = true;
		} 
		}		
		// After a surviving hit, health is still above 0 here, so this block runs only for the hit
		// that brings health to 0 or below.
		if (canBeDamaged && health < 1) {	
		canBeDamaged = false;
		// Stops all movement in Update during the 3.5 seconds of waits before destruction.
		shot = true;
		Destroy (baddieTrigger);
		animationTarget.Stop ("run");
		yield return new WaitForSeconds (1);
		jetpackEmit.GetComponent<ParticleEmitter>().emit = true;
		iTweenEvent.GetEvent (jetpack, "fly").Play ();
		animationTarget.Stop ("taunt");		
		animationTarget.Blend ("die");
		Instantiate (flatPoof, transform.position, Quaternion.identity);
		yield return new WaitForSeconds (.5f);
		Instantiate (flatPoof, transform.position, Quaternion.identity);
		someScript.baddiePointBoss();			
		GetComponent<Collider>().enabled = false;
		yield return new WaitForSeconds (1);
		Instantiate (flatPoof, transform.position, Quaternion.identity);
		iTweenEvent.GetEvent (self, "shrink").Play ();
		yield return new WaitForSeconds (1);
		Instantiate (flatPoof, transform.position, Quaternion.identity);
		// The rock barrier routine runs on the barrier, so it outlives this object.
		bossRockBlock actionScript = (bossRockBlock)Blocker.GetComponent (typeof(bossRockBlock));	
		actionScript.StartCoroutine(actionScript.Action());	
		Destroy (gameObject);
		}
    }
     public void makeMove (){
	 moves = true;
     }
     public void makeStop (){
	 moves = false;
     }
         
     /// <summary>
     /// Shrinks the boss and destroys it after 1 second, with no points, effects or barrier.
     /// </summary>
     public IEnumerator OnDeath() {
	iTweenEvent.GetEvent (self, "shrink").Play ();
	yield return new WaitForSeconds (1);
	Destroy (gameObject);
    }
}
