/*
 * When the Player enters, this plays moverUpper's moveUp tween. It also calls forcedScroll
 * directly on cam2's cameraWithYoffset component.
 */
using UnityEngine;

public class scrollerTrigger : MonoBehaviour {
public GameObject cam;
public GameObject moverUpper;
public void Start(){
cam = GameObject.Find("cam2");
}

public void OnTriggerEnter (Collider other){
if (other.gameObject.CompareTag("Player")){
iTweenEvent.GetEvent(moverUpper, "moveUp").Play();
cameraWithYoffset newScript;
newScript = (cameraWithYoffset)cam.GetComponent(typeof(cameraWithYoffset));
newScript.forcedScroll();
}
}
}
