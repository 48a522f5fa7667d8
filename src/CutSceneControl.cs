/*
 * Runs a timed intro cutscene as chained coroutines. Start hides the HUD and help texts, locks the
 * player, shows the texts, walks the player right, shakes the small character and then starts
 * mutoidPop. mutoidPop swaps the small character for the mutoid, plays its reactions and run, and
 * starts loadScene. loadScene stores menu flags and loads the "controls" scene, about 17 seconds
 * after Start began.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class CutSceneControl : MonoBehaviour
{
    public GameObject mainPlayer;
    public GameObject littleGuy;
    public GameObject mutoid;
    public Animation mutoidAnim;
    public GameObject hud;
    public GameObject letterbox;
    public AudioSource sound;
    public GameObject allText;
    public GameObject text1OMG;
    public GameObject textHelp1;
    public GameObject textHelp2;
    public IEnumerator Start() 
	{
		// Both letterbox and mainPlayer are looked up by name here, replacing any inspector
		// values.
		letterbox = GameObject.Find ("bg3");
		
		// textHelp1 and textHelp2 sit under allText, which stays active: only its texts are hidden
		// here. They are turned back on one at a time, and allText hides them together after 2 s.
		foreach (Transform text in allText.transform) text.gameObject.SetActiveRecursively (false);
		
		mainPlayer = GameObject.Find ("dude");
		hud = GameObject.Find ("hudForExport");
		hud.gameObject.SetActiveRecursively (false);
		letterbox.GetComponent<Renderer>().enabled = true;
		PlatformController dude = (PlatformController)mainPlayer.GetComponent (typeof(PlatformController));
		dude.cantMove();	
		// Timeline from Start: the help texts appear at 0.5 and 1 second and hide at 3. The walk
		// starts at 4, the sound plays at 7.8, the shake at 8 and the mutoid at 10.
		yield return new WaitForSeconds(.5f);	
		textHelp1.gameObject.SetActiveRecursively (true);
		yield return new WaitForSeconds(.5f);	
		textHelp2.gameObject.SetActiveRecursively (true);
		yield return new WaitForSeconds(2);		
		allText.gameObject.SetActiveRecursively (false);
		yield return new WaitForSeconds(1);
	    moveRight ();
	    yield return new WaitForSeconds(3.8f);	
		sound.Play ();			
	    yield return new WaitForSeconds(.2f);
	    littleGuyShake ();	
	    yield return new WaitForSeconds(2);	    		
		StartCoroutine(mutoidPop ());
    }    
    
    public void moveRight (){
	PlatformController dude = (PlatformController)mainPlayer.GetComponent (typeof(PlatformController));		
	StartCoroutine(dude.WalkRight1Seconds ());
    }
        
    public void littleGuyShake (){
	iTweenEvent.GetEvent (littleGuy, "shake").Play ();
    }
	        public IEnumerator mutoidPop() 
	{
		PlatformController dude = (PlatformController)mainPlayer.GetComponent (typeof(PlatformController));		
		// Looping keeps idle and run playing until the scene changes, instead of stopping after
		// one pass.
		mutoidAnim ["idle"].wrapMode = WrapMode.Loop;
		mutoidAnim ["run"].wrapMode = WrapMode.Loop;
		littleGuy.gameObject.SetActiveRecursively (false);
		mutoid.gameObject.SetActiveRecursively (true);
		mutoidAnim.CrossFade ("taunt");	
		yield return new WaitForSeconds(1);
		text1OMG.gameObject.SetActiveRecursively (true);
		dude.omgFace();	
		mutoidAnim.CrossFade ("taunt");
		yield return new WaitForSeconds(1);		
		mutoidAnim.CrossFade ("idle");
		yield return new WaitForSeconds(1);
		dude.WalkLeft1Seconds();
		text1OMG.gameObject.SetActiveRecursively (false);
		yield return new WaitForSeconds(1);
		iTweenEvent.GetEvent (mutoid, "run").Play ();
		mutoidAnim.CrossFade ("run");
		StartCoroutine(loadScene());
    }  
    
    public IEnumerator loadScene() {
	// The 3-second wait lets the mutoid's run play before the scene is replaced.
	yield return new WaitForSeconds(3);
	PlayerPrefs.SetInt("background", 1);
	PlayerPrefs.SetInt("cutscene", 0);
	PlayerPrefs.SetInt("toggleButtons", 1);
	Application.LoadLevel("controls");    
    }
}
