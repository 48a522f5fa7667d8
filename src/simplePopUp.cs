/*
 * Shows the popUp object while the Player is inside this trigger and hides it when the Player
 * leaves.
 */
using UnityEngine;

public class simplePopUp : MonoBehaviour {

public GameObject popUp;





public void Start(){

}

public void OnTriggerEnter (Collider other){
if (other.gameObject.CompareTag("Player")){
popUp.SetActive(true);
}
}
public void OnTriggerExit (Collider other){
if (other.gameObject.CompareTag("Player")){
popUp.SetActive(false);
}
}
}
