/*
 * Runs the title screen's menus through the integer state: 0 until the intro delay ends, 1 start
 * menu, 2 save-file menu, 3 delete picker, 4 delete confirmation, 20 options, 30 quit prompt.
 * Update maps Submit, Cancel, Y and left-bumper presses to transitions according to state. The
 * transition methods, which UI can also call directly, set state and switch the menu objects and
 * selectors on or off. Picking a file writes it and the starting overworld into PlayerPrefs, then
 * loads the levelLoad scene; deleting runs deleteScript and then re-reads each file's totals.
 */
using System;
using UnityEngine;
using System.Collections;
using InControl;

[System.Serializable]
public partial class startScreenMenu : MonoBehaviour
{
	/// <summary>
	/// Read by Update to route input; while it is still 0, no input branch acts.
	/// </summary>
	public  int state;

	public  GameObject camHolder;

	public  GameObject selector;

	public  GameObject selector2;

	public  GameObject selector3;

	public  AudioSource clickLow;

	public  deleteProfile deleteScript;

	public  GameObject deleteObject;

	public  string player;

	public  int p1PaperClipsTotal;

	public  TextMesh p1PaperClipsTotalGUI;

	public  int p1ButtonTotal;

	public  TextMesh p1ButtonTotalGUI;

	public  float p1Total;

	public  float p1Percent;

	public  TextMesh p1PercentGUI;

	public  TextMesh p1XPercentGUI;

	public  int p2PaperClipsTotal;

	public  TextMesh p2PaperClipsTotalGUI;

	public  int p2ButtonTotal;

	public  TextMesh p2ButtonTotalGUI;

	public  float p2Total;

	public  float p2Percent;

	public  TextMesh p2PercentGUI;

	public  TextMesh p2XPercentGUI;

	public  int p3PaperClipsTotal;

	public  TextMesh p3PaperClipsTotalGUI;

	public  int p3ButtonTotal;

	public  TextMesh p3ButtonTotalGUI;

	public  float p3Total;

	public  float p3Percent;

	public  TextMesh p3PercentGUI;

	public  TextMesh p3XPercentGUI;

	/// <summary>
	/// Shared denominator for every file's completion percentage; no shown code assigns it, so it
	/// comes from the inspector.
	/// </summary>
	public  int totalEverything;

	public  bool audioGamePad;

	public  audioToGamepad audioManager;

	public  GameObject optionsMenu;

	public  GameObject fader;

	public  GameObject startMenu;

	public  GameObject quitMenu;

	public  GameObject crescentMoon;

	public  GameObject exitMenu;

	public  TextMesh deleteText;

	public  GameObject paidVersionMenu;

	/// <summary>
	/// Loaded in Start from a stored flag; newStart shows an ad only while this is below 1.
	/// </summary>
	public  int adsRemoved;

	public  GameObject removeMenu;

	public  GameObject adObject;

	public  GameObject music;

	public virtual IEnumerator Start()
	{
		adsRemoved = PlayerPrefs.GetInt("rMvDsWnD");
		// Totals are loaded before the intro delay, so the file labels are already filled when the
		// save menu first opens.
		reset();
		// The ad object is looked up by name; if none exists, both the caching here and the
		// showing in newStart are skipped.
		adObject = GameObject.Find("Chartboost");
		if (adObject)
		{
			adObject.SendMessage("cacheAd");
		}

		// Input is ignored for these 3.5 seconds until state becomes 1; the start menu appears 0.3
		// seconds after that.
		yield return new WaitForSeconds(3.5f);
		state = 1;
		yield return new WaitForSeconds(0.3f);
		startMenu.SetActive(true);
		yield return new WaitForSeconds(0.125f);
		yield return new WaitForSeconds(0.05f);
	}

	public virtual void reset()
	{
		getPlayerTotals();
	}

	public virtual void getPlayerTotals()
	{
		// Keys join a file name with a suffix, using the same player1 to player3 names that
		// player1() to player3() store as the current player.
		p1PaperClipsTotal = PlayerPrefs.GetInt("player1" + "totalClips");
		p1ButtonTotal = PlayerPrefs.GetInt("player1" + "buttonTotal");
		p1Total = p1PaperClipsTotal + p1ButtonTotal;
		// Float division because p1Total is a float: 30 clips plus 20 buttons with totalEverything
		// 200 gives 50 / 200 * 100 = 25, and F0 shows it rounded to a whole number as "25%".
		p1Percent = p1Total / totalEverything * 100;
		p1PaperClipsTotalGUI.text = string.Empty + p1PaperClipsTotal;
		p1ButtonTotalGUI.text = string.Empty + p1ButtonTotal;
		p1PercentGUI.text = p1Percent.ToString("F0") + "%";
		p1XPercentGUI.text = p1Percent.ToString("F0") + "%";
		p2PaperClipsTotal = PlayerPrefs.GetInt("player2" + "totalClips");
		p2ButtonTotal = PlayerPrefs.GetInt("player2" + "buttonTotal");
		p2Total = p2PaperClipsTotal + p2ButtonTotal;
		p2Percent = p2Total / totalEverything * 100;
		p2PaperClipsTotalGUI.text = string.Empty + p2PaperClipsTotal;
		p2ButtonTotalGUI.text = string.Empty + p2ButtonTotal;
		p2PercentGUI.text = p2Percent.ToString("F0") + "%";
		p2XPercentGUI.text = p2Percent.ToString("F0") + "%";
		p3PaperClipsTotal = PlayerPrefs.GetInt("player3" + "totalClips");
		p3ButtonTotal = PlayerPrefs.GetInt("player3" + "buttonTotal");
		p3Total = p3PaperClipsTotal + p3ButtonTotal;
		p3Percent = p3Total / totalEverything * 100;
		p3PaperClipsTotalGUI.text = string.Empty + p3PaperClipsTotal;
		p3ButtonTotalGUI.text = string.Empty + p3ButtonTotal;
		p3PercentGUI.text = p3Percent.ToString("F0") + "%";
		p3XPercentGUI.text = p3Percent.ToString("F0") + "%";
	}

	public virtual void player1()
	{
		PlayerPrefs.SetString("player", "player1");
		PlayerPrefs.SetInt("devmode", 0);
		StartCoroutine(newStart());
	}

	public virtual void player2()
	{
		PlayerPrefs.SetString("player", "player2");
		PlayerPrefs.SetInt("devmode", 0);
		StartCoroutine(newStart());
	}

	public virtual void player3()
	{
		PlayerPrefs.SetString("player", "player3");
		// Only file 3 turns devmode on; files 1 and 2 set it to 0.
		PlayerPrefs.SetInt("devmode", 1);
		StartCoroutine(newStart());
	}

	public virtual IEnumerator newStart()
	{
		iTweenEvent.GetEvent(music, "fade").Play();
		if (adObject && adsRemoved < 1)
		{
			adObject.SendMessage("showAd");
		}

		// These prefs aim the next scene at the overworld and level "000"; the scene loads 0.5
		// seconds after the music fade starts.
		PlayerPrefs.SetInt("beginning", 0);
		PlayerPrefs.SetInt("overworld", 1);
		PlayerPrefs.SetString("onLevelName", "Paperland Overworld");
		PlayerPrefs.SetString("gotoLevel", "000");
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("levelLoad");
	}

	public virtual void Update()
	{
		// On the quit prompt Submit quits; on the start menu it opens the save menu.
		if (Input.GetButtonDown("Submit") || InputManager.ActiveDevice.Action1.WasPressed || Input.GetKeyDown(KeyCode.JoystickButton0))
		{
if (state == 30) {
	Application.Quit();
}

if (state == 1) {
	toSaveMenu();
}

		}

		// The Cancel checks form one else-chain, so a press makes a single step. As separate ifs,
		// toStartMenu, which sets state 1 before its first yield, would fall straight into the
		// state 1 branch and open the quit prompt in the same frame.
		if (Input.GetButtonDown("Cancel") || InputManager.ActiveDevice.Action2.WasPressed)
		{
			if (state == 2)
			{
				StartCoroutine(toStartMenu());
				clickLow.Play();
			}
			else
			{
				if (state == 3)
				{
					toSaveMenu();
					clickLow.Play();
				}
				else
				{
					if (state == 4)
					{
						toSaveMenu();
						clickLow.Play();
					}
					else
					{
						if (state == 20)
						{
							optionsClose();
							clickLow.Play();
						}
						else
						{
							if (state == 30)
							{
								closeExitGame();
								clickLow.Play();
							}
							else
							{
								if (state == 1)
								{
									exitGame();
									clickLow.Play();
								}
							}
						}
					}
				}
			}
		}

		// Y acts only in the save menu, where it opens the delete picker.
		if (Input.GetButtonDown("buttY") || InputManager.ActiveDevice.Action4.WasPressed)
		{
			if (state == 2)
			{
				toDeleteMenu();
				clickLow.Play();
			}
		}

		if (InputManager.ActiveDevice.LeftBumper.WasPressed)
		{
if (state == 1) {
	showScores();
}

		}
	}

	/// <summary>
	/// Half-fades the fader and swaps the start menu for options; optionsClose reverses both and
	/// returns state to 1.
	/// </summary>
	public virtual void options()
	{
		state = 20;
		iTweenEvent.GetEvent(fader, "menuHalfFade").Play();
		startMenu.SetActive(false);
		optionsMenu.SetActive(true);
	}

	/// <summary>
	/// exitGame and closeExitGame switch between the quit prompt and the start menu, moving state
	/// between 30 and 1.
	/// </summary>
	public virtual void exitGame()
	{
		state = 30;
		exitMenu.SetActive(true);
		startMenu.SetActive(false);
	}

	public virtual void closeExitGame()
	{
		state = 1;
		exitMenu.SetActive(false);
		startMenu.SetActive(true);
	}

	public virtual void optionsClose()
	{
		state = 1;
		iTweenEvent.GetEvent(fader, "menuOut").Play();
		optionsMenu.SetActive(false);
		startMenu.SetActive(true);
	}

	public virtual void buttonStart()
	{
		StartCoroutine(toStartMenu());
	}

	public virtual IEnumerator toStartMenu()
	{
		// State changes at once, while the save selector is hidden only after the one second
		// camera move, unless the save menu was opened again meanwhile.
		state = 1;
		iTweenEvent.GetEvent(camHolder, "toStart").Play();
		startMenu.SetActive(true);
		yield return new WaitForSeconds(1);
		if (state != 2)
			selector.SetActive(false);
	}

	/// <summary>
	/// Entering the save menu shows only the first selector and hides both delete selectors, so
	/// coming back from state 3 or 4 restores the plain file view.
	/// </summary>
	public virtual void toSaveMenu()
	{
		state = 2;
		iTweenEvent.GetEvent(camHolder, "startSaveMenu").Play();
		startMenu.SetActive(false);
		selector.SetActive(true);
		selector2.SetActive(false);
		selector3.SetActive(false);
	}

	public virtual void toDeleteMenu()
	{
		state = 3;
		selector.SetActive(false);
		selector2.SetActive(true);
		selector3.SetActive(false);
	}

	public virtual void setDelete()
	{
		state = 4;
		selector.SetActive(false);
		selector2.SetActive(false);
		selector3.SetActive(true);
	}

	/// <summary>
	/// delete1 to delete3 point deleteScript at one file and label the prompt, then move to
	/// confirmation state 4; buttonDelete later acts on that choice.
	/// </summary>
	public virtual void delete1()
	{
		deleteScript.player = "player1";
		deleteText.text = "Delete File 1";
		setDelete();
	}

	public virtual void delete2()
	{
		deleteScript.player = "player2";
		deleteText.text = "Delete File 2";
		setDelete();
	}

	public virtual void delete3()
	{
		deleteScript.player = "player3";
		deleteText.text = "Delete File 3";
		setDelete();
	}

	public virtual void buttonDelete()
	{
		StartCoroutine(DELETE());
	}

	/// <summary>
	/// deletePlayer runs as its own coroutine while deleteObject shows for 1 second. Then the save
	/// menu returns, and 0.3 seconds later the object hides and the totals are re-read so the
	/// labels reflect the deletion.
	/// </summary>
	public virtual IEnumerator DELETE()
	{
		StartCoroutine(deleteScript.deletePlayer());
		deleteObject.SetActive(true);
		yield return new WaitForSeconds(1);
		toSaveMenu();
		yield return new WaitForSeconds(0.3f);
		deleteObject.SetActive(false);
		reset();
	}

	public virtual void quitGame()
	{
		Debug.Log("Game will quit now");
		Application.Quit();
	}

	public virtual void showScores()
	{
	}
}
