/*
 * Erases one player's saves from PlayerPrefs: eight keys per player, then six per name in levels,
 * with every key starting with the player name.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Deletes the save slot named by player; startScreenMenu sets player and starts deletePlayer.
/// </summary>
public class deleteProfile : MonoBehaviour
{
	public string player;
	/// <summary>
	/// Names that end the per-level keys; saves for a level not listed here stay.
	/// </summary>
	public string[] levels;

	public IEnumerator deletePlayer(){
		PlayerPrefs.DeleteKey(player + "totalClips");
		PlayerPrefs.DeleteKey(player + "buttonTotal");
		PlayerPrefs.DeleteKey(player + "currentWorld");
		PlayerPrefs.DeleteKey(player + "beginning");
		PlayerPrefs.DeleteKey(player + "owPosX");
		PlayerPrefs.DeleteKey(player + "owPosY");
		PlayerPrefs.DeleteKey(player + "owPosZ");
		PlayerPrefs.DeleteKey(player + "justBeat");
		foreach (string level in levels){
			PlayerPrefs.DeleteKey(player + "pointscore" + level);
			PlayerPrefs.DeleteKey(player + "clipsLevel" + level);
			PlayerPrefs.DeleteKey(player + "BN" + level);
			PlayerPrefs.DeleteKey(player + "clip1" + level);
			PlayerPrefs.DeleteKey(player + "clip2" + level);
			PlayerPrefs.DeleteKey(player + "clip3" + level);
		}
		// All deletions run in the first step; the yield only makes this a coroutine.
		yield return null;
	}
}
