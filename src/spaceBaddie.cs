/*
 * Drives one enemy: bool flags choose which looping animations, timed shots or attacks start when
 * it is enabled. Start hides the baddie unless test is set, and OnEnable finds the object named
 * dude, whose scoreKeeper gets points. Hits arrive through snowball, which subtracts damage. Below
 * 1 health it removes the trigger, spawns a bomb or shrink-and-poof effects, calls baddiePointBoss
 * and destroys the baddie. OnDisable cancels the repeating calls OnEnable scheduled.
 */
using System.Collections;
using UnityEngine;

public class spaceBaddie : MonoBehaviour {
public GameObject baddie;
public bool bomb;
public bool flightPath;
public bool boss;
public int health = 1;
public GameObject particlePoof;
public GameObject armedBomb;
public float speed = 0.1f;
public bool canDie = true;
public Animation animationTarget;
public bool shot;
public GameObject baddieHitSound;
public GameObject flatPoof;
public GameObject baddieTrigger;
public bool test;
public bool draccordion;
public projectileTurret shooter;
public bool scissors;
public bool twirkle;
public bool Gablum;
public bool GablumShort;
public bool dragon;
public bool babim;
public bool canShoot = true;
public bool snake;
public bool justShoot;
public float walkSpeed = 1f;
public bool stopAnim;
public bool petro;
public bool theRock;
public System.Type heartFill = typeof(GameObject);
public GameObject[] rewards;
public GameObject target;
public int smoothTime = 2;
// The offset relative to the target
public float xOffset = 1f;
public float yOffset = 1f;
//Private member data
private Transform thisTransform;
private Vector2 velocity;

public void Start(){
    baddieHitSound = GameObject.Find("crinklePop");
if (!test){
// SetActiveRecursively switches off the whole baddie hierarchy, so it stays hidden until something
// reactivates it.
baddie.gameObject.SetActiveRecursively(false);
}
}



/// <summary>
/// Runs on every enable, so the animation setup and the InvokeRepeating schedules are made again
/// each time. Several flags may be set together, and each one adds its own setup.
/// </summary>
public void OnEnable(){
thisTransform = transform;
target  = GameObject.Find("dude");
if (draccordion){
animationTarget.GetComponent<Animation>()["flyright"].wrapMode = WrapMode.Loop;
animationTarget.GetComponent<Animation>()["flyleft"].wrapMode = WrapMode.Loop;
animationTarget.GetComponent<Animation>()["turnright"].wrapMode = WrapMode.Once;
animationTarget.GetComponent<Animation>()["turnleft"].wrapMode = WrapMode.Once;
// Attack on layer 4 sits above the turn clips on layer 3, so a blended attack takes priority over
// turning.
animationTarget["attack"].layer = 4;
animationTarget.GetComponent<Animation>()["turnright"].layer = 3;
animationTarget.GetComponent<Animation>()["turnleft"].layer = 3;
animationTarget.Blend("flyright");
}
if (scissors){
animationTarget.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
animationTarget.Play("Take 001");
}
if (Gablum){
animationTarget.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
animationTarget.Play("Take 001");
}

if (GablumShort){
animationTarget.GetComponent<Animation>()["shortloop"].wrapMode = WrapMode.Loop;
animationTarget.GetComponent<Animation>()["shortloop"].speed = walkSpeed;
animationTarget.Play("shortloop");
}

if (twirkle){
shortloop();
}
if (petro){
shortloop();
}
if (theRock){
 StartCoroutine(rocksStuff());
}
if (dragon){
if (canShoot){
// The two schedules share the 6.667 s period but start 3.3 s apart, giving shots at 1.34, 4.64,
// 8.007 and 11.307 seconds, and so on.
InvokeRepeating("dragonShoot",1.34f, 6.667f);
InvokeRepeating("dragonShoot",4.64f,6.667f);
}
animationTarget.GetComponent<Animation>()["flyloop"].wrapMode = WrapMode.Loop;
animationTarget.Play("flyloop");
}
if (babim){
animationTarget.GetComponent<Animation>()["flyloop"].wrapMode = WrapMode.Loop;
animationTarget.Play("flyloop");
}
if (snake){
InvokeRepeating("snakeAttack", 1, 3);
animationTarget.GetComponent<Animation>()["attack"].layer = 3;
animationTarget.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
animationTarget.Play("Take 001");
}
if (justShoot){
InvokeRepeating("dragonShoot", 1, 3);
}
}

public void stopAll() {
}

/// <summary>
/// CancelInvoke by name stops every schedule of that method, including both dragonShoot ones, so
/// re-enabling does not stack extra shots.
/// </summary>
public void OnDisable(){
stopAll();

if (dragon){
CancelInvoke("dragonShoot");
}

if (snake){
CancelInvoke("snakeAttack");

}
if (justShoot){
CancelInvoke("dragonShoot");
}


}
public void shortloop(){
animationTarget.GetComponent<Animation>()["shortloop"].wrapMode = WrapMode.Loop;
animationTarget.GetComponent<Animation>()["shortloop"].speed = walkSpeed;
animationTarget.Play("shortloop");
}

public IEnumerator rocksStuff(){
animationTarget.GetComponent<Animation>()["idleOpen"].wrapMode = WrapMode.Loop;
animationTarget.Play("open");
yield return new WaitForSeconds(1);
animationTarget.Play("idleOpen");
}
public void dragonShoot(){
shooter.shooting();
}

public void snakeAttack(){
animationTarget.Blend("attack");

}
public IEnumerator attack(){
animationTarget.Blend("attack");
yield return new WaitForSeconds(1);
shooter.shooting();
}



/// <summary>
/// If canDie is false a hit does nothing, not even the sound. Example: health 3 and damage 1 leaves
/// 2. A second hit of 2 leaves 0, which is below 1, so the baddie dies.
/// </summary>
public IEnumerator snowball(int damage){
if (canDie){
scoreKeeper someScript;
someScript = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));

baddieHitSound.GetComponent<AudioSource>().Play();
health = health - damage;
if (health < 1){
shot = true;
if (stopAnim){
animationTarget.GetComponent<Animation>().Stop();
}
Destroy(baddieTrigger);

if (bomb){
Instantiate(armedBomb, transform.position, Quaternion.identity);
}
if (!bomb){
iTweenEvent.GetEvent(baddie, "shrink").Play();
Instantiate(flatPoof, transform.position, Quaternion.identity);

// The particle poof follows the flat poof 0.1 s later.
yield return new WaitForSeconds (0.1f);
Instantiate(particlePoof, transform.position, Quaternion.identity);

}
someScript.baddiePointBoss();
Destroy(baddie);
}
}

}

public IEnumerator OnDeath(){
    iTweenEvent.GetEvent(baddie, "shrink").Play();
yield return new WaitForSeconds(1);
Destroy(baddie);
}


/// <summary>
/// Kills without checking health or canDie, and destroys this script's own object rather than
/// baddie.
/// </summary>
public void mine(){
baddieHitSound.GetComponent<AudioSource>().Play();
shot = true;
if (bomb){
Instantiate(armedBomb, transform.position, Quaternion.identity);
}
Destroy(gameObject);


}
}
