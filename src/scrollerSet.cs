/*
 * Starts the linked scroller moving when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class scrollerSet : MonoBehaviour {
public scroller scrollerObject;

public void Start(){	
}

public void OnTriggerEnter (Collider other){
if (other.gameObject.CompareTag("Player")){
scrollerObject.startMoving();

}
}
}
