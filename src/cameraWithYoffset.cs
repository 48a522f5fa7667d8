using UnityEngine;
using System.Collections;

/// <summary>
/// Level camera on "cam2". Follows the player with a smooth damp, and is pointed at scene objects
/// for cutscenes, zoomed, shaken or scrolled by the level scripts.
/// </summary>
public class cameraWithYoffset : MonoBehaviour 
{
	//Movement
	public Transform target;
    public float smoothTime;
    public float camSpeed;
    public float goSpeed;
    public float stopSpeed;
    public bool followVert;

    //objects the camera follows or frames
    public GameObject platform1;
    public GameObject platform2;
    public GameObject platform3;
    public GameObject bossPos;
    public GameObject keyPos;
    public GameObject boss4Pos;
    public GameObject stagePos;
    public GameObject beat1Pos;
    public GameObject beat2Pos;
    public GameObject beat3Pos;
    public GameObject beat4Pos;
    public GameObject spaceBossPos;

    //use this for boss levels, set by the player for each form
    public int heightOffset;

    //set by the player, 15 for the runner forms
    public int horOffset;

    //internal stuff
    private Transform thisTransform;
    private Vector2 velocity;
    private Transform player;
    private float distance;
    private int zoom;
    private float zoomVelocity;

	public cameraWithYoffset ()
	{
		smoothTime = 0.3f;
		camSpeed = 1.5f;
		goSpeed = 1.5f;
		stopSpeed = 0.5f;

        //level cameras follow height unless a runner form holds it
        followVert = true;

        //add option to adjust camera in the level
        heightOffset = 1;

	}

	//use this for initialization
	public void Start () 
	{
        // Needs an object named "dude" when the scene leaves target empty.
        if (target == null) target = GameObject.Find("dude").transform;
        player = target;

        //used for the forced scroll speed
		camSpeed = goSpeed;

        //camera information used in the smooth damp
		thisTransform = transform;

        // The z distance to the player at start is kept; zooms are added to it.
        distance = thisTransform.position.z - target.position.z;
	
	}
	
	public void LateUpdate ()
	{
		Vector3 pos = thisTransform.position;

		// No target means a forced scroll: x moves on at camSpeed, y and z stay.
		if (target == null)
		{
			pos.x += camSpeed * Time.deltaTime;
		}
		else
		{
			pos.x = Mathf.SmoothDamp (pos.x, target.position.x + horOffset, ref velocity.x, smoothTime);
			if (followVert)
				pos.y = Mathf.SmoothDamp (pos.y, target.position.y + heightOffset, ref velocity.y, smoothTime);
			pos.z = Mathf.SmoothDamp (pos.z, target.position.z + distance - zoom, ref zoomVelocity, smoothTime);
		}

		thisTransform.position = pos;
	}

	// pulls the camera back by amount, until ZoomIn
	public void ZoomOut (int amount)
	{
		zoom = amount;
	}

	public void ZoomIn ()
	{
		zoom = 0;
	}

	// back to the player after cutscenes, following height
	public void followPlayer ()
	{
		target = player;
		followVert = true;
	}

	// runner forms, height held still
	public void runner ()
	{
		target = player;
		followVert = false;
	}

	// flying dragon, follows height
	public void runnerDrag ()
	{
		target = player;
		followVert = true;
	}

	public void followPlatform1 ()
	{
		target = platform1.transform;
	}

	public void followPlatform2 ()
	{
		target = platform2.transform;
	}

	public void followPlatform3 ()
	{
		target = platform3.transform;
	}

	// cutscene framings, held until followPlayer
	public void boss ()
	{
		target = bossPos.transform;
	}

	public void key ()
	{
		target = keyPos.transform;
	}

	public void boss4 ()
	{
		target = boss4Pos.transform;
	}

	public void Stage ()
	{
		target = stagePos.transform;
	}

	// stops following, scrolls along x at camSpeed until something sets a target again
	public void forcedScroll ()
	{
		target = null;
	}

	public void shake ()
	{
		iTweenEvent.GetEvent (gameObject, "Shake").Play ();
	}

	public void pipeShake ()
	{
		iTweenEvent.GetEvent (gameObject, "pipeShake").Play ();
	}

	// The beats hand back to the player after 2 s, leaving the smooth damp 1.5 s to get back
	// before the player's 3.5 s wait ends.
	public IEnumerator beat1 ()
	{
		return frameFor (beat1Pos, 2);
	}

	public IEnumerator beat2 ()
	{
		return frameFor (beat2Pos, 2);
	}

	public IEnumerator beat3 ()
	{
		return frameFor (beat3Pos, 2);
	}

	public IEnumerator beat4 ()
	{
		return frameFor (beat4Pos, 2);
	}

	// same for the space boss, inside the player's 7.5 s wait
	public IEnumerator beatSpaceBossCam ()
	{
		return frameFor (spaceBossPos, 6);
	}

	// frames the object for that long, then follows the player again
	private IEnumerator frameFor (GameObject framed, float seconds)
	{
		target = framed.transform;
		yield return new WaitForSeconds (seconds);
		followPlayer ();
	}
}
