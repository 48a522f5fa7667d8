/*
 * Hides this object's renderer while the Player is inside its trigger and shows it again on exit.
 */
using UnityEngine;

public class secretHider : MonoBehaviour {

public void OnTriggerEnter (Collider other){
if (other.gameObject.CompareTag("Player")){
GetComponent<Renderer>().enabled = false;
}
}

public void OnTriggerExit (Collider other){
if (other.gameObject.CompareTag("Player")){
GetComponent<Renderer>().enabled = true;

}
}
}
