/*
 * Shows tutorial UI while the Player is inside this trigger. Entering shows currentTutParent and
 * pops in actionButtonParent; leaving hides currentTutParent and ButtonAction, each looked up by
 * name at that moment. openTut finds and shows currentTutParent and sets Time.timeScale to 0,
 * which stops time-scaled motion until other code sets it again.
 */
using UnityEngine;

[System.Serializable]
public partial class swipeTutActivate : MonoBehaviour
{
	public  GameObject tut1;

	public  GameObject actionButtonParent;

	public  GameObject actionButton;

	public  GameObject currentTutParent;

	public  GameObject currentTut;

	public  GameObject swipeTut;

	public virtual void Start()
	{
		tut1.SetActiveRecursively(false);
		swipeTut.SetActiveRecursively(false);
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
// currentTutParent must already be set, from the inspector or by openTut, before the Player
// enters.
currentTutParent.gameObject.active = true;
			actionButtonParent = GameObject.Find("actionButtonParent");
			actionButtonParent.SetActiveRecursively(true);
			iTweenEvent.GetEvent(actionButtonParent, "pop").Play();
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
currentTutParent.gameObject.active = false;
			actionButton = GameObject.Find("ButtonAction");
			actionButton.SetActiveRecursively(false);
		}
	}

	public virtual void openTut()
	{
		currentTutParent = GameObject.Find("currentTutParent");
		currentTutParent.SetActiveRecursively(true);
		Time.timeScale = 0;
	}
}
