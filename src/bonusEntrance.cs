/*
 * Acts as an overworld entrance to a level that stays locked until the current player has enough
 * gold buttons. Start reads the player name, and loadCrap compares that player's saved buttonTotal
 * with buttonsRequired to show either a Locked label or the stage's saved high score. When the
 * Player enters the trigger, it lights the entrance and slides the title bar in. If the level is
 * unlocked, it also writes the level settings to PlayerPrefs and sets canLoad. Update loads the
 * "levelLoad" scene on Y or Action4 while canLoad holds, and leaving the trigger hides everything
 * and clears canLoad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using InControl;

[System.Serializable]
public class bonusEntrance : MonoBehaviour {

	public string		gotoLevel;
	public string		levelName;
	public GameObject	levelText;
	public bool		buttonDown;
	
	public TextMesh 	scoreGUI;
	public TextMesh 	buttonsNeededGUI;
	public GameObject	goldButton;
	
	public int		stageHigh;
	
	public GameObject	lightsAll;
	
	public bool		canLoad;
	
	public string		level;
	
	public int		bg = 1;
	public int		lighting = 1;
	public int		cutscene;
	
	public int		currentWorld = 1;
	
	public levelControl	levelControl;
	
	public GameObject[]	lockedDisable;
	public Texture		lockedArt;
	
	public int		vdayHud;
	
	public GameObject[]	lights;
	
	public string		justBeat;
	
	public GameObject	UiTitleBar;
	
	public string		player;
	
	public int		setBonusMode;
	
	public GameObject	enterButton;
	
	public int		buttonTotal;
	public TextMesh 	buttonTotalGUI;
	
	public int		buttonsRequired;
	
	public GameObject enterButtonLoc;
	
	public void Start (){
		player = PlayerPrefs.GetString("player");
		loadCrap();
	}
	
	public void loadCrap(){		
		// Keys are prefixed with the player name, so each profile keeps its own count. A missing
		// key reads as 0, so a fresh profile sees the entrance locked whenever buttonsRequired is
		// above 0.
		buttonTotal  = PlayerPrefs.GetInt(player + "buttonTotal");
		
		level = gotoLevel;
			
		UiTitleBar  = GameObject.Find("levelBar");
		
		lightsAll.SetActive(false);

		if(buttonTotal < buttonsRequired){
			buttonsNeededGUI.text = "x" + buttonsRequired;
			scoreGUI.text = "Locked";
		}
		

		if(buttonTotal >= buttonsRequired){
			// The high score key joins the player name, "pointscore" and the level name; it is
			// read only when the entrance is unlocked.
			stageHigh = PlayerPrefs.GetInt(player + "pointscore" + level);
			
			foreach(GameObject items in lockedDisable){
				items.SetActive(false);
			}
			scoreGUI.text = "High Score \n" + stageHigh;
			buttonsNeededGUI.text = "";
			
			goldButton.SetActive(false);			
		}
		
	}
	
	public void OnTriggerEnter(Collider other){
		if(other.gameObject.CompareTag ("Player")){
			levelText  = GameObject.Find("levelName");
			
			foreach(GameObject items in lights){
				items.SetActive(true);
			}
				
			iTweenEvent.GetEvent (UiTitleBar, "moveOn").Play ();

			if(buttonTotal >= buttonsRequired){
				// The settings are written on entry rather than at load time; because
				// OnTriggerExit clears canLoad, only the entrance the player is currently standing
				// in can start the load.
				PlayerPrefs.SetString("gotoLevel", gotoLevel);
				PlayerPrefs.SetInt("cutscene", cutscene);
				PlayerPrefs.SetInt("background", bg);
				PlayerPrefs.SetInt("lighting", lighting);
				PlayerPrefs.SetInt("vdayHud", vdayHud);
				PlayerPrefs.SetInt("bonusMode", setBonusMode);
				
				PlayerPrefs.SetInt(player + "currentWorld", currentWorld);
				PlayerPrefs.SetString("onLevelName", levelName);
		
				canLoad = true;
				
				levelText.GetComponent<TextMesh>().text = levelName + "\n Press Y to Enter!";
				
				enterButtonLoc  = GameObject.Find("levelBar");

				enterButton.SetActive(true);
				enterButton.transform.position = enterButtonLoc.transform.position;
			}
				
			// With too few buttons, canLoad stays false, so pressing Y here loads nothing.
			if(buttonTotal < buttonsRequired)
				levelText.GetComponent<TextMesh>().text = "Locked: " + buttonsRequired + " \n Gold Buttons Required!";
		}
	}

	public void OnTriggerExit(Collider other){
		if(other.gameObject.CompareTag ("Player")){
			foreach(GameObject items in lights ){
				items.SetActive(false);
			}
		
			levelText  = GameObject.Find("levelName");
	
			iTweenEvent.GetEvent (UiTitleBar, "moveOff").Play ();
		
		
			canLoad = false;
		
			enterButton.SetActive(false);
			levelText.GetComponent<TextMesh>().text = "";
		
			PlayerPrefs.SetInt("overworld", 1);
		}
	}
	
	public void loadGameLevel(){

		// overworld is reset to 0 on every press, even when canLoad is false and no scene loads.
		PlayerPrefs.SetInt("overworld", 0);
		
		if(canLoad == true){
			Application.LoadLevel("levelLoad");
		}
	}
	
	public void Update(){
	//XBOX INPUT
		
		if (InputManager.ActiveDevice.Action4.WasPressed || Input.GetKeyDown(KeyCode.Y)){
			loadGameLevel();
		}
	}
	
	public IEnumerator pressed(){
		// buttonDown is true for half a second after this coroutine starts.
		buttonDown = true;
		yield return new WaitForSeconds(0.5f);
		buttonDown = false;
	}
	
	
	public void beatLevelEffects(){
		
	}
	
	public void showClips(){
	}
}
