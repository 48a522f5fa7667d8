/*
 * Places the player at the last saved checkpoint when the scene starts: Awake reads the current
 * player name, and Start reads that player's prefixed owPosX/Y/Z keys, which PlayerSpawnTrigger
 * writes.
 */
using UnityEngine;

// THIS SPAWNS YOU AT THE PREVIOUS CHECKPOINT!
[System.Serializable]
public class PlayerSpawn : MonoBehaviour{
public Vector3 SpawnPos;
public int OWposX = 25;
public int OWposY = 25;
public int OWposZ = 25;
public int currentWorld = 1;

public GameObject world1;
public GameObject world2;
public GameObject world3;
public GameObject world4;
public GameObject world5;
public GameObject world6;
public string player;

public void Awake(){
// Awake runs before Start, so the key prefix is set before Start reads with it.
player = PlayerPrefs.GetString("player");
Debug.Log("awake");
}

	public void Start() {
	currentWorld = PlayerPrefs.GetInt(player + "currentWorld"); 
	OWposX = PlayerPrefs.GetInt(player + "owPosX");
	Debug.Log("Start");
	OWposY = PlayerPrefs.GetInt(player + "owPosY");
	OWposZ = PlayerPrefs.GetInt(player + "owPosZ");
	SpawnPos = new Vector3(OWposX, OWposY, OWposZ);
	// GetInt returns 0 for a missing key, so with no saved checkpoint OWposX is 0 and the object
	// keeps its scene position.
	if(OWposX != 0)
	 transform.position = SpawnPos; 
	}
}
