/*
 * Level checkpoint: when a Player-tagged collider enters, it plays the audio on the uiPop2 object
 * and sends its z to the player through zposSpawnSet. It then sets checkPointSave, plays
 * itemToWiggle's iTween spin event, spawns confetti and saves its own position. Last, it sends
 * spawnStuff to the spawnPoint object.
 */
using UnityEngine;

[System.Serializable]
public class LevelSpawnTrigger : MonoBehaviour{
public Vector3 SpawnPos;
public int OWposX = 25;
public int OWposY = 25;
public int OWposZ = 25;

public GameObject itemToWiggle;
public GameObject confetti;
public GameObject confettiLoc;
public GameObject spawnPoint;
public void Start(){
// spawnPoint is found by name once here; OnTriggerEnter sends spawnStuff to it without looking it
// up again.
spawnPoint = GameObject.Find("spawnPoint");
}
public void OnTriggerEnter(Collider other) {
	if (other.gameObject.CompareTag("Player")) {
		GameObject uipop = GameObject.Find("uiPop2");
		uipop.GetComponent<AudioSource>().Play ();
		OWposZ = (int)transform.position.z;
		other.gameObject.SendMessage("zposSpawnSet",OWposZ, SendMessageOptions.DontRequireReceiver);
		PlayerPrefs.SetInt("checkPointSave", 1);
		iTweenEvent.GetEvent(itemToWiggle, "spin").Play(); 
	// confetti that appears for the feedback.
	Instantiate(confetti, confettiLoc.transform.position, confettiLoc.transform.rotation);
	
		// The int cast truncates toward zero, e.g. x -12.8 saves -12; these keys carry no player
		// prefix, unlike PlayerSpawnTrigger's.
		OWposX = (int)transform.position.x;
		OWposY = (int)transform.position.y;
		OWposZ = (int)transform.position.z;
	PlayerPrefs.SetInt ("owPosXlevel", OWposX);
	PlayerPrefs.SetInt ("owPosYlevel", OWposY);
	PlayerPrefs.SetInt ("owPosZlevel", OWposZ);
	spawnPoint.gameObject.SendMessage("spawnStuff");
	}
}
}
