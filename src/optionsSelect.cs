/*
 * Drives a settings menu: a cursor steps over the selectedObject rows, and left or right toggles
 * the setting on the current row. OnEnable loads the resolution, fullscreen, antialiasing, shadow
 * and depth-of-field flags from PlayerPrefs and refreshes their labels. The toggles change only
 * fields and labels; applySettings writes them back to PlayerPrefs and then calls qualityScript.
 * Update reads both the InControl left stick and Unity's Vertical and Horizontal axes, acting once
 * per push. Submit applies the settings, and Cancel calls pauseScript.
 */
using UnityEngine;
using System.Collections;
using InControl;

[System.Serializable]
public class optionsSelect : MonoBehaviour
{
	public GameObject[] selectedObject;

	public GameObject Selected;

	public int state;

	public string[] method;

	public string methodToCall;

	public GameObject control2;

	public bool NeedsScript2;

	public GameObject script2;

	public int startState;

	public GameObject objectWithScript;

	public GameObject hudParent;

	public bool axisInUse;

	public bool axisInUseX;

	public bool axisControllerInUse;

	public bool axisControllerInUseX;

	public bool wiiAxisInUse;

	public GameObject uiUp;

	public GameObject uiDown;

	public TextMesh resolution;

	public int resSet;

	public int changeRes;

	public TextMesh changeResText;

	public bool pushed;

	public int setX;

	public int setY;

	public int AA;

	public TextMesh AAText;

	public int fullS;

	public TextMesh fullScreenText;

	public int depth;

	public TextMesh DOFText;

	public int shadows;

	public TextMesh ShadText;

	public qualitySettings qualityScript;

	public ezButtonsInGame pauseScript;

	public bool inGameMenu;

	/// <summary>
	/// These are field defaults; values serialized in the scene replace them, and OnEnable then
	/// overwrites state with startState.
	/// </summary>
	public optionsSelect()
	{
		state = 1;
		setX = 500;
		setY = 500;
		inGameMenu = true;
	}

	public virtual void showRes()
	{
		// The label reads Normal when changeRes is 0, and width x height from the saved prefs when
		// changeRes is positive. A negative value leaves the label unchanged.
		setX = PlayerPrefs.GetInt("setX");
		setY = PlayerPrefs.GetInt("setY");
		if (changeRes == 0)
		{
			resolution.text = "Normal";
		}
		else if (changeRes > 0)
		{
			resolution.text = setX + "x" + setY;
		}
	}

	public virtual void OnEnable()
	{
		// Each setting is a 0/1 flag, and a missing key reads as 0. Any other stored value leaves
		// that setting's label untouched.
		fullS = PlayerPrefs.GetInt("fullS");
		depth = PlayerPrefs.GetInt("depth");
		shadows = PlayerPrefs.GetInt("shadows");
		AA = PlayerPrefs.GetInt("AA");
		changeRes = PlayerPrefs.GetInt("changeRes");
		setX = PlayerPrefs.GetInt("setX");
		setY = PlayerPrefs.GetInt("setY");
		if (changeRes == 0)
		{
			resolution.text = "Normal";
		}
		if (changeRes == 1)
		{
			resolution.text = "Super";
		}
		if (fullS == 0)
		{
			fullScreenText.text = "yes";
		}
		if (fullS == 1)
		{
			fullScreenText.text = "No";
		}
		if (AA == 0)
		{
			AAText.text = "On";
		}
		if (AA == 1)
		{
			AAText.text = "Off";
		}
		if (shadows == 0)
		{
			ShadText.text = "On";
		}
		if (shadows == 1)
		{
			ShadText.text = "Off";
		}
		if (depth == 0)
		{
			DOFText.text = "Off";
		}
		if (depth == 1)
		{
			DOFText.text = "On";
		}
		uiUp = GameObject.Find("uiUp");
		uiDown = GameObject.Find("uiDown");
		state = startState;
		// move runs at once, and again 0.3 seconds later through callMove.
		StartCoroutine_Auto(this.callMove());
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

	public virtual void applySettings()
	{
		// Only this method persists the settings. The prefs are written before
		// qualityScript.applySettings is called.
		PlayerPrefs.SetInt("fullS", fullS);
		PlayerPrefs.SetInt("depth", depth);
		PlayerPrefs.SetInt("shadows", shadows);
		PlayerPrefs.SetInt("AA", AA);
		PlayerPrefs.SetInt("changeRes", changeRes);
		PlayerPrefs.SetInt("setX", setX);
		PlayerPrefs.SetInt("setY", setY);
		qualityScript.applySettings();
	}

	public virtual void moveUp()
	{
		// state stays within 0 to selectedObject.Length - 1. At the top edge nothing moves and no
		// sound plays.
		if (state < selectedObject.Length - 1)
		{
			state++;
			move();
			uiUp.GetComponent<AudioSource>().Play();
		}
	}

	public virtual void moveDown()
	{
		// At state 0, nothing happens.
		if (state > 0)
		{
			state -= 1;
			move();
			uiDown.GetComponent<AudioSource>().Play();
		}
	}

	public virtual void moveRight()
	{
		// While pushed is set, left and right are ignored. Only resUp and resDown set it, and
		// Update clears it when either keyboard axis reads 0.
		if (!pushed)
		{
			uiUp.GetComponent<AudioSource>().Play();
			// Rows 0 to 4 are resolution, fullscreen, antialiasing, shadows and depth of field.
			// Each is a two-way toggle, so left and right act alike; only the sound differs.
			if (state == 0)
			{
				changeSetRes();
			}
			if (state == 1)
			{
				fullScreen();
			}
			if (state == 2)
			{
				setAA();
			}
			if (state == 3)
			{
				setShadows();
			}
			if (state == 4)
			{
				setDOF();
			}
		}
	}

	public virtual void moveLeft()
	{
		if (!pushed)
		{
			uiDown.GetComponent<AudioSource>().Play();
			if (state == 0)
			{
				changeSetRes();
			}
			if (state == 1)
			{
				fullScreen();
			}
			if (state == 2)
			{
				setAA();
			}
			if (state == 3)
			{
				setShadows();
			}
			if (state == 4)
			{
				setDOF();
			}
		}
	}

	public virtual void resUp()
	{
		Resolution[] resolutions = Screen.resolutions;
		for (int i = 0; i < resolutions.Length; i++)
		{
			Debug.Log(resolutions[i].width + "x" + resolutions[i].height);
			Debug.Log(resolutions.Length);
		}
		// resSet stops at the last index, so repeated presses stay on the final entry. The label
		// and setX/setY then take that entry.
		if (resSet < resolutions.Length - 1)
		{
			resSet++;
		}
		resolution.text = resolutions[resSet].width + "x" + resolutions[resSet].height;
		setX = resolutions[resSet].width;
		setY = resolutions[resSet].height;
		pushed = true;
	}

	public virtual void resDown()
	{
		Resolution[] resolutions = Screen.resolutions;
		for (int i = 0; i < resolutions.Length; i++)
		{
			Debug.Log(resolutions[i].width + "x" + resolutions[i].height);
			Debug.Log(resolutions.Length);
		}
		// resSet stops at 0.
		if (resSet > 0)
		{
			resSet += -1;
			Debug.Log("DOWN DOWN DOWN DOWIN");
		}
		resolution.text = resolutions[resSet].width + "x" + resolutions[resSet].height;
		setX = resolutions[resSet].width;
		setY = resolutions[resSet].height;
		pushed = true;
	}

	public virtual void changeSetRes()
	{
		// Switches between two fixed sizes. Going from 0 to 1 sets 1680x1050 with the label Super;
		// going from 1 to 0 sets 1280x800 with the label Normal.
		if (changeRes == 0)
		{
			changeRes = 1;
			resolution.text = "Super";
			setX = 1680;
			setY = 1050;
		}
		else if (changeRes == 1)
		{
			changeRes = 0;
			resolution.text = "Normal";
			setX = 1280;
			setY = 800;
		}
	}

	public virtual void fullScreen()
	{
		// 0 becomes 1 and 1 becomes 0, and any other value is left alone. setAA, setShadows and
		// setDOF follow the same pattern.
		if (fullS == 0)
		{
			fullS = 1;
			fullScreenText.text = "Off";
		}
		else if (fullS == 1)
		{
			fullS = 0;
			fullScreenText.text = "On";
		}
	}

	public virtual void setAA()
	{
		if (AA == 0)
		{
			AA = 1;
			AAText.text = "Off";
		}
		else if (AA == 1)
		{
			AA = 0;
			AAText.text = "On";
		}
	}

	public virtual void setShadows()
	{
		if (shadows == 0)
		{
			shadows = 1;
			ShadText.text = "Off";
		}
		else if (shadows == 1)
		{
			shadows = 0;
			ShadText.text = "On";
		}
	}

	public virtual void setDOF()
	{
		// For depth, 1 means On, the reverse of the antialiasing and shadow flags.
		if (depth == 0)
		{
			depth = 1;
			DOFText.text = "On";
		}
		else if (depth == 1)
		{
			depth = 0;
			DOFText.text = "Off";
		}
	}

	public virtual void move()
	{
		// method must have at least as many entries as selectedObject, since both are indexed by
		// state. This object then moves onto the selected row.
		Selected = selectedObject[state];
		methodToCall = method[state];
		transform.position = selectedObject[state].transform.position;
	}

	public virtual void Update()
	{
		float stickY = InputManager.ActiveDevice.LeftStickY;
		float stickX = InputManager.ActiveDevice.LeftStickX;
		// Each axis fires once per push: its InUse flag blocks repeats until the axis reads
		// exactly 0. For example, stickY at 0.95 calls moveDown once, and holding it does nothing
		// more.
		if (stickY != 0 && !axisControllerInUse)
		{
			if (!(stickY <= 0.9f))
			{
				moveDown();
				axisControllerInUse = true;
			}
			if (!(stickY >= -0.9f))
			{
				moveUp();
				axisControllerInUse = true;
			}
		}
		if (stickY == 0)
		{
			axisControllerInUse = false;
		}
		// The horizontal stick uses a lower 0.7 threshold.
		if (stickX != 0 && !axisControllerInUseX)
		{
			if (!(stickX <= 0.7f))
			{
				moveRight();
				axisControllerInUseX = true;
			}
			if (!(stickX >= -0.7f))
			{
				moveLeft();
				axisControllerInUseX = true;
			}
		}
		if (stickX == 0)
		{
			axisControllerInUseX = false;
		}
		// Input Manager axes use a 0.5 threshold.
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
		if (Input.GetAxisRaw("Horizontal") != 0 && !axisInUseX)
		{
			if (!(Input.GetAxisRaw("Horizontal") <= 0.5f))
			{
				moveRight();
				axisInUseX = true;
			}
			if (!(Input.GetAxisRaw("Horizontal") >= -0.5f))
			{
				moveLeft();
				axisInUseX = true;
			}
		}
		// Releasing either keyboard axis also clears pushed, which lets resUp and resDown take
		// effect again.
		if (Input.GetAxisRaw("Vertical") == 0)
		{
			axisInUse = false;
			pushed = false;
		}
		if (Input.GetAxisRaw("Horizontal") == 0)
		{
			axisInUseX = false;
			pushed = false;
		}
		if (stickY == 0)
		{
			axisControllerInUse = false;
		}
		if (stickX == 0)
		{
			axisControllerInUseX = false;
		}
		if (Input.GetButtonDown("Submit") || InputManager.ActiveDevice.Action1.WasPressed)
		{
			applySettings();
		}
		if (Input.GetButtonDown("Cancel") || InputManager.ActiveDevice.Action2.WasPressed)
		{
			// Cancel reaches pauseScript only while inGameMenu is true.
			if (inGameMenu)
			{
				pauseScript.pauseGame();
			}
		}
	}

	public virtual void callMethod()
	{
		if (state > -1)
		{
			Debug.Log("call method from tv UI");
			// Sends the message to objectWithScript and all its children; DontRequireReceiver
			// means no error if none of them handles it.
			objectWithScript.BroadcastMessage(methodToCall, SendMessageOptions.DontRequireReceiver);
		}
	}

	public virtual void camControls()
	{
		// This is the same broadcast, sent to control2 and its children.
		control2.BroadcastMessage(methodToCall, SendMessageOptions.DontRequireReceiver);
	}
}
