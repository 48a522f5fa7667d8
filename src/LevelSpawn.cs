/*
 * Moves this object to a position saved in PlayerPrefs when spawnStuff runs and the checkpoint
 * flag is 1; missing keys read as 0, replacing the 25 defaults.
 */
using UnityEngine;

[System.Serializable]
public class LevelSpawn : MonoBehaviour{
public Vector3 SpawnPos;
public int OWposX = 25;
public int OWposY = 25;
public int OWposZ = 25;
public void spawnStuff()
{
	OWposX = PlayerPrefs.GetInt ("owPosXlevel");
	OWposY = PlayerPrefs.GetInt ("owPosYlevel");
	OWposZ = PlayerPrefs.GetInt ("owPosZlevel");
	SpawnPos = new Vector3(OWposX, OWposY, OWposZ);
	// checkPointSave is 1 once a checkpoint has saved the point.
	if(PlayerPrefs.GetInt ("checkPointSave") == 1)
	 transform.position = SpawnPos; //we gotta set this cuz it's a position thing. 
}
}
