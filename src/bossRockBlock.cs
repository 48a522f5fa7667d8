/*
 * Runs two timed boss-room sequences. Action shakes the camera, raises the pipe, enables the rock,
 * shows a boom after 1 s and emits particles for 3 s. ActionFire halts the boss, enables fire
 * after 0.5 s and lets the boss move again 2.5 s later. Unless test is set, both look up cam2 and
 * dude and bracket the sequence with PlatformController cutscene calls. With test set, Start runs
 * Action.
 */
using UnityEngine;
using System.Collections;

public class bossRockBlock : MonoBehaviour 
{
	public GameObject Poofs;
	public GameObject BoomPoof;
	public bool test;
	public GameObject pipe;
	public GameObject cam;
	public GameObject dude;
	public GameObject fire;
	public GameObject boss;
	public GameObject rockRigid;
	
	
	public bossRockBlock ()
	{
		
	}
	
	//use this for initialization
	public void Start () {
		if (test)
		StartCoroutine(Action());
	}
	
	public IEnumerator Action (){
		
		// It stays null in test mode, and each later use is guarded by the same !test check.
		PlatformController dudeScript = null;
		if (!test)
		{
		cam = GameObject.Find("cam2");
		dude = GameObject.Find("dude");
		dudeScript = dude.GetComponent<PlatformController>();
		dudeScript.cutsceneRight();
		}
		
		iTweenEvent.GetEvent(cam, "pipeShake").Play ();
		iTweenEvent.GetEvent(pipe, "pipeUp").Play ();
		rockRigid.gameObject.SetActiveRecursively(true);
		
		// Timeline: the boom appears at 1 s, emission runs from 3 s to 6 s, and player control
		// returns at 6 s.
		yield return new WaitForSeconds(1);
		
		BoomPoof.gameObject.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(2);
		
		Poofs.GetComponent<ParticleEmitter>().emit = true;
		
		yield return new WaitForSeconds(3);
		
		Poofs.GetComponent<ParticleEmitter>().emit = false;
		
		if (!test)
		dudeScript.cutsceneEnd();
	
	}
	
	public IEnumerator ActionFire (){
		
		PlatformController dudeScript = null;
		
		if (!test)
		{
		cam = GameObject.Find("cam2");
		dude = GameObject.Find("dude");
		dudeScript = dude.GetComponent<PlatformController>();
		dudeScript.cutsceneLeft();
		}
		
		BossMiniC1 bossScript = boss.GetComponent<BossMiniC1>();
		bossScript.makeStop();
		
		yield return new WaitForSeconds(0.5f);
		fire.gameObject.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(2.5f);
		
		if (!test)
		dudeScript.cutsceneEnd();
		
		// The boss resumes 0.5 + 2.5 = 3 s after makeStop.
		bossScript.makeMove();
		
	
	}
	
}
