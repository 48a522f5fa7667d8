/*
 * While the Player is in this trigger, every secretBlock object is switched off and a twinkle is
 * spawned at its place. Leaving plays the uiPop sound and switches the blocks back on.
 */
using UnityEngine;

public class secretPath : MonoBehaviour {

public GameObject[] secretBlock;
public GameObject twinkle;





public void Start(){

}

public void OnTriggerEnter (Collider other){
if (other.gameObject.CompareTag("Player")){
// The sound object is looked up by name on each entry.
var doorSound = GameObject.Find("doorsound");
doorSound.GetComponent<AudioSource>().Play();
foreach (var blockie in secretBlock){
blockie.SetActive(false);
Instantiate(twinkle, blockie.transform.position, blockie.transform.rotation);


}
}
}
public void OnTriggerExit (Collider other){
if (other.gameObject.CompareTag("Player")){
var uiPop = GameObject.Find("uiPop");
uiPop.GetComponent<AudioSource>().Play();
foreach (var blockie in secretBlock){
blockie.SetActive(true);

}
}
}
}
