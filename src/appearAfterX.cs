/*
 * Shows a helper object for a level once the current player has scored on it, and shows it with a
 * message right after that level was just beaten while the player is inside this trigger. The
 * scores come from PlayerPrefs keys built from the saved player name.
 */
using UnityEngine;
using System.Collections;
using System;

// makes a popup appear to denote this one show level

[Serializable]
public class appearAfterX : MonoBehaviour
{
	public string level;
	public int stageHigh;
	public string justBeat;
	public string player;
	public GameObject helper;
	public GameObject helper_message;
	public bool canDo;
	public bool showMessage;
	public bool removeSomething;
	public GameObject junkToRemove;

	public virtual IEnumerator Start()
	{
		// The helper starts hidden, so it stays hidden unless one of the checks below turns it on.
		helper.SetActive(false);
		player = PlayerPrefs.GetString("player");
		// PlayerPrefs.GetInt gives 0 when the key is missing, so a level that was never played
		// counts as no score.
		stageHigh = PlayerPrefs.GetInt(player + "pointscore" + level);
		justBeat = PlayerPrefs.GetString(player + "justBeat");
		yield return new WaitForSeconds(0.2f);
		// canDo is read only after the 0.2 s wait, so a trigger entry during that wait still
		// counts. Only just-beat together with canDo skips the score check. Every other case goes
		// through showHelper.
		if ((justBeat == level) && (canDo))
		{
			showHelperJustBeat();
		}
		if ((justBeat == level) && (!canDo))
		{
			showHelper();
		}
		if (justBeat != level)
		{
			showHelper();
		}
	}

	public virtual void showHelper()
	{
		// For example, a stored score of 0 leaves the helper and the junk object untouched.
		if (stageHigh > 0)
		{
			helper.SetActive(true);
			removeJunk();
		}
	}

	public virtual void showHelperJustBeat()
	{
		helper.SetActive(true);
		removeJunk();
		if (showMessage)
		{
			helper_message.SetActive(true);
		}
	}

	public virtual void removeJunk()
	{
		if (removeSomething)
		{
			junkToRemove.SetActive(false);
		}
	}

	public virtual void OnTriggerEnter( Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			canDo = true;
		}
	}

	public virtual void OnTriggerExit( Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			canDo = false;
		}
	}
}
