/*
 * Runs a scripted boss fight. Start sets up the animation layers. introScene plays a timed intro,
 * then starts orb attacks that repeat every shootEvery seconds. OnTriggerEnter sends tagged
 * contacts to hit, to player damage, or to starting repeated attackSwing. Each counted hit lowers
 * health and hides one health-bar segment. At zero, bossDeath cancels attacks, plays the
 * explosions and reveals the key. battleOver is set by cancel and read by shootOrb, so a shot
 * already waiting is dropped once the fight is stopped.
 */
using UnityEngine;
using System.Collections;

public class boss4 : MonoBehaviour {
 public GameObject mutoid;
 public Animation mutoidAnim;
 /// <summary>
 /// Five points map to the five segments, removed from bhealthe down to bhealtha. For example, 5
 /// becomes 4 and bhealthe is hidden.
 /// </summary>
 public int health = 5;
 public GameObject poof;
 public GameObject poofattach;
 /// <summary>
 /// Cleared for one second after each counted hit, so further triggers in that window do nothing.
 /// </summary>
 public bool canHit = true;
 public GameObject key;
 public GameObject controls;
 public GameObject letterbox;
 public GameObject cam;
 public GameObject bossHolder;
 public Animation miniBossAnim;
 public GameObject miniBossHolder;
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
 public  AudioSource soundBossLaugh;
 public  AudioSource soundBossHit;
 public GameObject mainPlayer;
 public Transform thisTransform;
 public GameObject hud;
 /// <summary>
 /// The first torpedo contact starts the repeated attackSwing. Clearing this flag stops later
 /// torpedoes from adding another InvokeRepeating.
 /// </summary>
 public bool canStartAttack = true;
 public GameObject squid;
 public GameObject partics;
 public GameObject plane;
 public GameObject moverUpper;
 public GameObject partsPow1;
 public GameObject partsPow2;
 /// <summary>
 /// Particles emit for partTime, then lights stay dimmed for a further 4 × partTime. With 1.1 that
 /// is 0.6 + 1.1 + 4.4 = 6.1 seconds per power-up.
 /// </summary>
 public float partTime = 1.1f;
 public GameObject lightMain;
 public GameObject lightMain2;
 public GameObject lightFlash;
 public lightDimmer dimmer;
 public GameObject introLord;
 public projectileTurret shooter;
 public projectileTurret shooter2;
 public projectileTurret shooter3;
 public GameObject shooterHolder;
 /// <summary>
 /// Read once, when introScene calls InvokeRepeating. Changing it later doesn't alter a running
 /// schedule.
 /// </summary>
 public int shootEvery = 8;
 public GameObject dude;
 public bool battleOver = false;
 public GameObject boomBig;
 public GameObject boomPlace1;
 public GameObject boomPlace2;
 public GameObject boomPlace3;
 public GameObject boomPlace4;
 public GameObject boomSmall;
 public GameObject[] lastparts;
 public GameObject expLoc1;
 public GameObject expLoc2;
 public GameObject expLoc3;
 public GameObject bigBoom;
 
 /// <summary>
 /// On the mutoid, attack sits on layer 2 above the looping idle on layer 1, so Blend("attack")
 /// plays over idle without replacing it.
 /// </summary>
 public IEnumerator Start () {
    dude = GameObject.Find("dude");
    letterbox = GameObject.Find("bg3");
    cam = GameObject.Find("cam2");
    thisTransform = transform;
    mainPlayer = GameObject.Find("dude");
    miniBossAnim["idle"].wrapMode = WrapMode.Loop;
    miniBossAnim["run"].wrapMode = WrapMode.Loop;
    // Putting run on a higher layer lets CrossFade("run") in introScene take over from idle.
    miniBossAnim["run"].layer = 2;
    miniBossAnim.CrossFade("idle");
    mutoidAnim["idle"].wrapMode = WrapMode.Loop;
    mutoidAnim["idle"].layer = 1;
    mutoidAnim["attack"].layer = 2;
    mutoidAnim.Play("idle");
   yield return new WaitForSeconds (2);
  }
  
  
/// <summary>
/// The segments are looked up only after bossHealth is activated, because GameObject.Find returns
/// active objects only.
/// </summary>
public IEnumerator startHealth() {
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
 /// Called every 8 seconds once a torpedo has triggered. bossTaunt switches the partics emission
 /// back off one second later.
 /// </summary>
 public void attackSwing() {
    mutoidAnim.Blend("attack");
    partics.GetComponent<ParticleEmitter>().emit = true;
   StartCoroutine(bossTaunt());
 }
 /// <summary>
 /// Cumulative timing: taunt at 1 s, turn at 2 s, run and moveout at 2.5 s, plane leaves at 4 s,
 /// introLord at 7 s, shake at 14.5 s, boss rises at 18.5 s, intro orb at 22.5 s. The first
 /// orbAttack follows at 32.5 s, then one every shootEvery seconds.
 /// </summary>
 public IEnumerator introScene() {
  cameraWithYoffset camScript = cam.GetComponent<cameraWithYoffset>();
    yield return new WaitForSeconds (1);
    miniBossAnim.Blend("taunt");
    yield return new WaitForSeconds (1);
   iTweenEvent.GetEvent(miniBossHolder, "turn" ).Play();
   yield return new WaitForSeconds (0.5f);
   miniBossAnim.CrossFade("run");
   iTweenEvent.GetEvent(miniBossHolder, "moveout" ).Play();
   yield return new WaitForSeconds (1.5f);
   iTweenEvent.GetEvent(plane, "leave" ).Play();
   yield return new WaitForSeconds (3);
   introLord.gameObject.SetActiveRecursively(true);
   yield return new WaitForSeconds (7.5f);
   camScript.pipeShake();
   yield return new WaitForSeconds (4);
   iTweenEvent.GetEvent(bossHolder, "up" ).Play();
   yield return new WaitForSeconds (4);
   orbAttackIntro();
   InvokeRepeating("orbAttack", 10, shootEvery);
 
  }
 
 /// <summary>
 /// Starts the laugh, the light power-up and the attack blend together; the shot itself fires 4.2
 /// seconds later in shootOrb.
 /// </summary>
 public void orbAttack() {
  soundBossLaugh.Play();
  StartCoroutine(powerParts());
  mutoidAnim.Blend("attack");
  StartCoroutine(shootOrb());
 }
 
/// <summary>
/// Aims at the player only when the shot fires, so it tracks where the player is after the wind-up.
/// </summary>
public IEnumerator shootOrb() {
   yield return new WaitForSeconds (4.2f);
   shooterHolder.transform.LookAt(dude.transform);
   if (!battleOver) {
    shooter2.shooting();
   }
 }
 
/// <summary>
/// Same sequence as orbAttack, but shootOrbIntro aims at the camera and does not check battleOver.
/// </summary>
public void orbAttackIntro() {
  StartCoroutine(powerParts());
  soundBossLaugh.Play();
  mutoidAnim.Blend("attack");
  StartCoroutine(shootOrbIntro());
 }

public IEnumerator shootOrbIntro() {
   yield return new WaitForSeconds (4.2f);
   shooterHolder.transform.LookAt(cam.transform);
   shooter2.shooting();
 }
 
 /// <summary>
 /// Lights dim and the flash appears at 0 s. Particles run from 0.6 s to 0.6 + partTime. Lights
 /// return 4 × partTime after that.
 /// </summary>
 public IEnumerator powerParts() {
   dimmer.turnOff();
   lightFlash.gameObject.SetActiveRecursively(true);
   yield return new WaitForSeconds (0.6f);
   partsPow1.GetComponent<ParticleEmitter>().emit = true;
   partsPow2.GetComponent<ParticleEmitter>().emit = true;
   yield return new WaitForSeconds (partTime);
   partsPow1.GetComponent<ParticleEmitter>().emit = false;
   partsPow2.GetComponent<ParticleEmitter>().emit = false;
   yield return new WaitForSeconds (partTime * 4);
   dimmer.turnOn();
   lightFlash.gameObject.SetActiveRecursively(false);
 }
 
 public IEnumerator Buzz() {
 
    yield return new WaitForSeconds (2);
    soundBossLaugh.Play();

 }
 
 public void far() {

 }

 public IEnumerator reset() {
      yield return new WaitForSeconds (0.2f);
     yield return new WaitForSeconds (2);
    soundBossLaugh.Play();
 }
 
   public IEnumerator bossTaunt() {
     yield return new WaitForSeconds (1);
     partics.GetComponent<ParticleEmitter>().emit = false;
 }
 
 /// <summary>
 /// A hit counts only when canHit is set. Example: health goes from 2 to 1 and bhealthb is hidden;
 /// reaching 0 hides bhealtha and starts bossDeath.
 /// </summary>
 public IEnumerator hit() {
  if (canHit) {
    canHit = false;
    health--;
    Instantiate(poof, poofattach.transform.position, poofattach.transform.rotation);
    soundBossHit.Play();
    if (health==4) {
     bhealthe.gameObject.SetActiveRecursively(false);
    }
     if (health==3) {
     bhealthd.gameObject.SetActiveRecursively(false);
    }
     if (health==2) {
     bhealthc.gameObject.SetActiveRecursively(false);
    }
     if (health==1) {
     bhealthb.gameObject.SetActiveRecursively(false);
    }
     if (health==0) {
     bhealtha.gameObject.SetActiveRecursively(false);
     StartCoroutine(bossDeath());
    }
    
  // Only a hit that counts re-enables hits, one second later.
  yield return new WaitForSeconds (1);
  canHit = true;
   }
 
 }
 
 /// <summary>
 /// Called from the stop trigger and from bossDeath. It stops orb attacks only; bossDeath cancels
 /// attackSwing separately.
 /// </summary>
 public void cancel() {
  CancelInvoke("orbAttack");
  battleOver = true;
 }
 
 /// <summary>
 /// After three bigBooms, eight boomBig effects cycle twice through boomPlace1 to boomPlace4, about
 /// 4 seconds in total.
 /// </summary>
 public IEnumerator deathParts() {
   Instantiate(bigBoom, expLoc1.transform.position, poofattach.transform.rotation);
   yield return new WaitForSeconds (0.2f);
   Instantiate(bigBoom, expLoc2.transform.position, poofattach.transform.rotation);
   Instantiate(bigBoom, expLoc3.transform.position, poofattach.transform.rotation);
   foreach (GameObject part in lastparts) Destroy(part);
   GameObject boom1 = (GameObject)Instantiate(boomBig, boomPlace1.transform.position, boomPlace1.transform.rotation);
   // Parenting keeps each explosion attached to this object while the boss tweens move it.
   boom1.transform.parent = transform;
   yield return new WaitForSeconds (0.3f);
   GameObject boom2 = (GameObject)Instantiate(boomBig, boomPlace2.transform.position, boomPlace2.transform.rotation);
   boom2.transform.parent = transform;
   yield return new WaitForSeconds (0.5f);
   GameObject boom3 = (GameObject)Instantiate(boomBig, boomPlace3.transform.position, boomPlace3.transform.rotation);
   boom3.transform.parent = transform;
   yield return new WaitForSeconds (0.5f);
   GameObject boom4 = (GameObject)Instantiate(boomBig, boomPlace4.transform.position, boomPlace4.transform.rotation);
   boom4.transform.parent = transform;
   yield return new WaitForSeconds (0.5f);
   GameObject boom5 = (GameObject)Instantiate(boomBig, boomPlace1.transform.position, boomPlace1.transform.rotation);
   boom5.transform.parent = transform;
   yield return new WaitForSeconds (0.5f);
   GameObject boom6 = (GameObject)Instantiate(boomBig, boomPlace2.transform.position, boomPlace2.transform.rotation);
   boom6.transform.parent = transform;
   yield return new WaitForSeconds (0.5f);
   GameObject boom7 = (GameObject)Instantiate(boomBig, boomPlace3.transform.position, boomPlace3.transform.rotation);
   boom7.transform.parent = transform;
   yield return new WaitForSeconds (0.5f);
   GameObject boom8 = (GameObject)Instantiate(boomBig, boomPlace4.transform.position, boomPlace4.transform.rotation);
   boom8.transform.parent = transform;
   yield return new WaitForSeconds (0.5f);
   
 }
 /// <summary>
 /// Timeline: death clip and explosions at 0 s, shrink at 5.8 s, small boom and moveDown at 6.8 s,
 /// key reveal and music switch at 10.8 s, player control returned at 15.8 s.
 /// </summary>
 public IEnumerator bossDeath() {
   cancel();
   CancelInvoke("attackSwing");
   GameObject healthThing = GameObject.Find("bossHealth");
   healthThing.SetActive(false);
   // Removes every object tagged destroyall, so spawned attacks don't outlive the boss.
   GameObject[] clones = GameObject.FindGameObjectsWithTag("destroyall");
   foreach (GameObject clone in clones) Destroy(clone);
   SoundBossDeath.Play();
   // Disabling the collider ends OnTriggerEnter calls, so no further hits or contact damage occur
   // during the death sequence.
   GetComponent<Collider>().enabled = false;
   cameraWithYoffset cam = this.cam.GetComponent<cameraWithYoffset>();
   PlatformController dude = mainPlayer.GetComponent<PlatformController>();
   dude.cutsceneMain();
   cam.boss4();
   // Both layered clips are stopped so neither blends over the death clip.
   mutoidAnim.Stop("idle");
   mutoidAnim.Stop("attack");
   iTweenEvent.GetEvent(bossHolder,"moveBack").Play();
   mutoidAnim.Play("death");
   StartCoroutine(deathParts());
   yield return new WaitForSeconds (5.8f);
   Time.timeScale = 1;
   iTweenEvent.GetEvent(bossHolder,"shrink").Play();
   yield return new WaitForSeconds (1);
   boomSmall.GetComponent<ParticleEmitter>().emit = true;
   iTweenEvent.GetEvent(bossHolder,"moveDown").Play();
   yield return new WaitForSeconds (4);
   iTweenEvent.GetEvent(bossHolder,"gone").Play();
   iTweenEvent.GetEvent(key,"keyMove").Play();
   iTweenEvent.GetEvent(key,"spin").Play();
   GameObject gameMusic = GameObject.Find("bossMusic");
   // The boss music is destroyed only if an object with that name exists.
   if (gameMusic) Destroy(gameMusic);
   songKeyMusic.Play();
   cam.key();
   yield return new WaitForSeconds (5);
   dude.cutsceneEnd();
   
 }

 
 /// <summary>
 /// The three tag checks are independent; one contact can match only the tag it carries.
 /// </summary>
 public void OnTriggerEnter (Collider other) {
  if (other.gameObject.CompareTag("goodBullet")) {
   StartCoroutine(hit());
  }
   if (other.gameObject.CompareTag("Player")) {
     // BroadcastMessage passes damage to ApplyDamage on the player object and its children.
     other.gameObject.BroadcastMessage("ApplyDamage", damage);
   }
   if (other.gameObject.CompareTag("torpedo") && canStartAttack) {
    print("invoke the wrath of the Paperpus");
    // First swing comes after 1 second, then every 8 seconds until bossDeath cancels it.
    InvokeRepeating("attackSwing", 1, 8);
    canStartAttack=false;
  }
  }
 
}
