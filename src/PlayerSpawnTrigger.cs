/*
 * Saves a checkpoint: when a Player-tagged collider enters, it sets the player's beginning flag
 * and sends its z to the player through zposSpawnSet. It then stores its position under the
 * player-prefixed owPosX/Y/Z keys that PlayerSpawn reads.
 */
using UnityEngine;

//THIS SPAWNS YOU AT NEXT CHECKPOINT!
//this is for checkpoint objects. 
[System.Serializable]
public class PlayerSpawnTrigger : MonoBehaviour{
public Vector3 SpawnPos;

public int OWposX = 25;
public int OWposY = 25;
public int OWposZ = 25;

public int beginning;

public string player;

public void Awake() {
player = PlayerPrefs.GetString("player");
}
public void OnTriggerEnter(Collider other) {
	if (other.gameObject.CompareTag("Player")) {
		PlayerPrefs.SetInt(player + "beginning", 1);
		// Casts truncate toward zero, e.g. 7.9 stores 7, so the restored spawn can differ by less
		// than one unit per axis.
		OWposX = (int)transform.position.x;
		OWposY = (int)transform.position.y;
		OWposZ = (int)transform.position.z;
		other.gameObject.SendMessage("zposSpawnSet",OWposZ, SendMessageOptions.DontRequireReceiver);
	PlayerPrefs.SetInt (player + "owPosX", OWposX);
	PlayerPrefs.SetInt (player + "owPosY", OWposY);
	PlayerPrefs.SetInt (player + "owPosZ", OWposZ);
	}
}
}
