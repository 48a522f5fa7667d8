/*
 * Drives an options-screen camera that jumps between fixed spots behind a fade. Each posN call
 * starts fadeOut and its coroutine, which waits 0.5 s, moves the camera and fades back in. pos1
 * also shows sync1 and hides the other two sync objects, while pos5 and pos6 only set x. go and
 * stop switch camSpeed between goSpeed and stopSpeed. The back buttons store a chapter number in
 * PlayerPrefs, fade out and load "loadHub" after half a second.
 */
using UnityEngine;
using System.Collections;

public class cameraOptiosScreen : MonoBehaviour 
{
	//Movement
	public Transform target;
    public float smoothTime;
    public float camSpeed;
    public float goSpeed;
    public float stopSpeed;
    public GameObject camPos1;
    public GameObject camPos2;
    public GameObject camPos3;
    public GameObject camPos4;
    public bool followVert;
    public GameObject fader;
    public GameObject sync1;
    public GameObject sync2;
    public GameObject sync3;

    //level used for save data storing
    public int chapter;

    //use this for boss levels
    public int heightOffset;

    //internal stuff
    private Transform thisTransform;
    private Vector2 velocity;
	
	
	public cameraOptiosScreen ()
	{
		// Default tuning: goSpeed 1.5 and stopSpeed 0.5 are the two values that go and stop copy
		// into camSpeed.
		smoothTime = 0.3f;
		camSpeed = 1.5f;
		goSpeed = 1.5f;
		stopSpeed = 0.5f;
        chapter = 1;

        //add option to adjust camera in the level
        heightOffset = 1;

	}
	
	
	//use this for initialization
	public void Start () 
	{
		
        // The screen starts faded and fades in on load.
        iTweenEvent.GetEvent(fader, "fadeIn").Play();

        //used to start or stop camera scrolling, only one set, camera linear.
		camSpeed = goSpeed;

        //camera information used in the smooth damp
		thisTransform = transform;
        
        
        
		
	
	}
	
	public void pos1 ()
	{
		iTweenEvent.GetEvent (fader, "fadeOut").Play ();

		StartCoroutine (moveToPos1 ());
		
	}

	public IEnumerator moveToPos1 ()
	{
		// The jump happens half a second after fadeOut starts, so the move is hidden behind the
		// fade instead of showing as a cut.
		yield return new WaitForSeconds (0.5f);
		
		transform.position = camPos1.transform.position;

		iTweenEvent.GetEvent (fader, "fadeIn").Play ();

		// Only pos1 changes the sync objects; the other positions leave whichever set was last
		// shown.
		sync1.gameObject.SetActiveRecursively(true);
		sync3.gameObject.SetActiveRecursively(false);
		sync2.gameObject.SetActiveRecursively(false);

	}

	public void pos2 ()
	{
		iTweenEvent.GetEvent (fader, "fadeOut").Play ();

		StartCoroutine (moveToPos2 ());
		
	}

	public IEnumerator moveToPos2 ()
	{
		yield return new WaitForSeconds (0.5f);
		
		transform.position = camPos2.transform.position;

		iTweenEvent.GetEvent (fader, "fadeIn").Play ();
		

	}

	public void pos3 ()
	{
		iTweenEvent.GetEvent (fader, "fadeOut").Play ();

		StartCoroutine (moveToPos3 ());
		
	}

	public IEnumerator moveToPos3 ()
	{
		yield return new WaitForSeconds (0.5f);
		
		transform.position = camPos3.transform.position;
		
		iTweenEvent.GetEvent (fader, "fadeIn").Play ();
		
		
	}

	public void pos4 ()
	{
		iTweenEvent.GetEvent (fader, "fadeOut").Play ();

		StartCoroutine (moveToPos4 ());
		
	}

	public IEnumerator moveToPos4 ()
	{
		yield return new WaitForSeconds (0.5f);
		
		transform.position = camPos4.transform.position;

		iTweenEvent.GetEvent (fader, "fadeIn").Play ();
		
		
	}
	
	public void pos5 ()
	{
		iTweenEvent.GetEvent (fader, "fadeOut").Play ();

		StartCoroutine (moveToPos5 ());
		
	}

	public IEnumerator moveToPos5 ()
	{
		yield return new WaitForSeconds (0.5f);
        
		// Only x changes, so y and z stay where the camera was; for example, from (0, 2, -10) it
		// moves to (500, 2, -10).
		Vector3 pos = transform.position;
		pos.x = 500;
		transform.position = pos;

		iTweenEvent.GetEvent (fader, "fadeIn").Play ();

		
	}


    public void pos6()
    {
        iTweenEvent.GetEvent(fader, "fadeOut").Play();

        StartCoroutine(moveToPos6());

    }

    public IEnumerator moveToPos6()
    {
        yield return new WaitForSeconds(0.5f);

        Vector3 pos = transform.position;
        // Same as pos5 but with x set to 600.
        pos.x = 600;
        transform.position = pos;

        iTweenEvent.GetEvent(fader, "fadeIn").Play();


    }
	// to go, for scene, linear camera
	public void go ()
	{
		
		
			camSpeed = goSpeed;
		
	}

	// to stop, for scene cameras
	public void stop ()
	{
		
			camSpeed = stopSpeed;
		
	}


    // for back buttons
    public void loadHub0 ()
    {
        iTweenEvent.GetEvent(fader, "fadeOut").Play();
        // PlayerPrefs keeps the chapter value (0 here) after the scene change made by
        // loadHubLoadingScreen.
        PlayerPrefs.SetInt("chapter", 0);
        StartCoroutine(loadHubLoadingScreen());

    }

    // for back buttons
    public void loadHub2()
    {
        iTweenEvent.GetEvent(fader, "fadeOut").Play();
        // Like loadHub0 but stores chapter 2.
        PlayerPrefs.SetInt("chapter", 2);
        StartCoroutine(loadHubLoadingScreen());

    }


	public IEnumerator loadHubLoadingScreen ()
	{

		yield return new WaitForSeconds(0.5f);

        // The half-second wait gives fadeOut time to run before the scene is replaced by name.
        Application.LoadLevel("loadHub");
	}

    // to load the title scene
    public void skip ()
    {
        // Loads at once, with no fade and no wait.
        Application.LoadLevel("soundTitle");
    }

// used in chapter 2
    public void otherGames()
    {

    }


}
