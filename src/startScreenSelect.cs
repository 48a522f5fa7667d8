/*
 * Moves a cursor over the entries of selectedObject, with state as the current index and method
 * giving the message name for each entry. Stick or Vertical-axis input steps the index once per
 * push, and Submit broadcasts the current entry's method name to objectWithScript.
 */
using System;
using UnityEngine;
using System.Collections;
using InControl;

[System.Serializable]
public partial class startScreenSelect : MonoBehaviour
{
	/// <summary>
	/// selectedObject and method are parallel arrays indexed by state; move reads both, so method
	/// needs an entry for every selectable index.
	/// </summary>
	public  GameObject[] selectedObject;

	public  GameObject Selected;

	public  int state; 

	public  string[] method;

	public  string methodToCall;

	public  GameObject control2;

	public  bool NeedsScript2;

	public  GameObject script2;

	public  int startState;

	public  GameObject objectWithScript;

	public  AudioSource click;

	public  bool canGoUp;
	
	public  bool canGoDown;

	public  bool axisInUse;

	public bool wiiAxisInUse;

	public  GameObject uiUp;

	public  GameObject uiDown;

	public  bool axisControllerInUse;

	public startScreenSelect()
	{
		state = 1;
	}

	public virtual void OnEnable()
	{
		uiUp = GameObject.Find("uiUp");
		uiDown = GameObject.Find("uiDown");
		// Each enable resets the index to startState and places the cursor on that entry, now and
		// again 0.3 seconds later.
		state = startState;
		StartCoroutine(callMove());
		move();
	}

	public virtual void OnDisable()
	{
	}

	public virtual IEnumerator callMove()
	{
		yield return new WaitForSeconds(0.3f);
		move();
	}

	public virtual void moveUp()
	{
// The index stays within 0 to Length - 1; a step at either end does nothing and plays no sound.
if (state < selectedObject.Length - 1) {
			state ++;
			move();
			uiUp.GetComponent<AudioSource>().Play();
		}

	}

	public virtual void moveDown()
	{
if (state > 0) {
			state --;
			move();
			uiDown.GetComponent<AudioSource>().Play();
		}

	}

	public virtual void move()
	{
		Selected = selectedObject[state];
		methodToCall = method[state];
		transform.position = selectedObject[state].transform.position;
	}

	public virtual void Update()
	{
		float vertical = InputManager.ActiveDevice.LeftStickY;
		// A stick value above 0.7 calls moveDown, lowering the index, and below -0.7 calls moveUp.
		// The latch then blocks further steps until the stick reads exactly 0, so one push moves
		// one entry.
		if (vertical != 0 && !axisControllerInUse)
		{
			if (!(vertical <= 0.7f))
			{
				moveDown();
				axisControllerInUse = true;
			}

			if (!(vertical >= -0.7f))
			{
				moveUp();
				axisControllerInUse = true;
			}
		}

		if (vertical == 0)
		{
			axisControllerInUse = false;
		}

		// The Vertical input axis uses the same scheme with a 0.5 threshold and its own latch,
		// separate from the stick's.
		if (Input.GetAxisRaw("Vertical") != 0 && !axisInUse)
		{
			if (!(Input.GetAxisRaw("Vertical") <= 0.5f))
			{
				moveDown();
				axisInUse = true;
			}

			if (!(Input.GetAxisRaw("Vertical") >= -0.5f))
			{
				moveUp();
				axisInUse = true;
			}
		}

		if (Input.GetAxisRaw("Vertical") == 0)
		{
			axisInUse = false;
		}

		if (Input.GetButtonDown("Submit") || InputManager.ActiveDevice.Action1.WasPressed)
		{
			callMethod();
		}
	}

	public virtual void callMethod()
	{
		// BroadcastMessage reaches objectWithScript and its children; with DontRequireReceiver, a
		// name that nothing handles is ignored.
		if (state > -1)
		{
			Debug.Log("call method");
			objectWithScript.BroadcastMessage(methodToCall, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void camControls()
	{
		// Sends the same current method name to control2 and its children instead.
		control2.BroadcastMessage(methodToCall, SendMessageOptions.DontRequireReceiver);
	}
}
