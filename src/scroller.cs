/*
 * startMoving tells the dude hierarchy to drop its offset and puts the cam2 hierarchy into forced
 * scrolling. It then plays this object's move1 tween.
 */
using UnityEngine;

public class scroller : MonoBehaviour {	
public GameObject cam;
public GameObject dude;
public void Start(){
cam = GameObject.Find("cam2");
dude = GameObject.Find("dude");
}	
	public void startMoving(){
	dude.BroadcastMessage("noOffset", SendMessageOptions.DontRequireReceiver);
	cam.BroadcastMessage("forcedScroll", SendMessageOptions.DontRequireReceiver);
	iTweenEvent.GetEvent(gameObject, "move1").Play();
	
	}
}
