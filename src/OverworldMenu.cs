/*
 * Shows one world of a world-select menu at a time: setMenu makes active only the world matching
 * WorldState, where 1 to 6 are world1 to world6 and 7 and 8 are the special and mini game worlds.
 * StateUp and StateDown step WorldState with wrap between 1 and maxWorlds, only while paused is
 * true, and Update drives them from the horizontal axis and the d-pad. Start shows the player's
 * clip and button totals read from PlayerPrefs.
 */
using System.Collections;
using InControl;
using UnityEngine;

[System.Serializable]
public class OverworldMenu : MonoBehaviour {
public GameObject world1;
public GameObject world2;
public GameObject world3;
public GameObject world4;
public GameObject world5;
public GameObject world6;
public GameObject worldSpecial;
public GameObject worldMiniGames;
/// <summary>
/// With the default of 6, stepping never reaches 7 or 8; remoteSet can show those worlds.
/// </summary>
public int maxWorlds = 6; 
public bool canPress = true; 
//Clip gui stuff
public int PaperClipsTotal;
public TextMesh PaperClipsTotalGUI;
//button Gui
public int buttonTotal;
public TextMesh buttonTotalGUI;
/// <summary>
/// Denominator of the clip text: 12 collected clips with the default shows 12/50.
/// </summary>
public int gameTotal = 50;
public int WorldState = 1;
public GameObject upButton;
public GameObject downButton;
public string player;
public bool paused = false;
public GameObject pauseCam;
/// <summary>
/// Latch so a held stick steps once: it is set when a step fires and cleared only when the raw axis
/// reads exactly 0.
/// </summary>
public bool axisInUse = false;

public GameObject uiUp;
public GameObject uiDown;


public void Awake () {
        player = PlayerPrefs.GetString("player");
}

public void Start () {
uiUp = GameObject.Find("uiPop");
uiDown = GameObject.Find("uiPop2");
// Keys are prefixed by the player name from Awake, so Awake must run before these reads.
PaperClipsTotal = PlayerPrefs.GetInt(player + "totalClips");
PaperClipsTotalGUI.text = PaperClipsTotal+ "/"+ gameTotal;
//Button Stuff
buttonTotal = PlayerPrefs.GetInt(player + "buttonTotal");
setMenu();
buttonTotalGUI.text =""+buttonTotal;
}

public IEnumerator KillLoader () {
Debug.Log("kill the loader thing from OW");
	yield return new WaitForSeconds(.1f);
	GameObject loadThing = GameObject.Find("loadingstuff");
	loadThing.SendMessage("action");
}

/// <summary>
/// The press message to upButton goes out whenever paused is true; the sound and the step also need
/// canPress.
/// </summary>
public void StateUp () {
if(paused == true){
upButton.SendMessage("press", SendMessageOptions.DontRequireReceiver);
if(canPress == true){
uiUp.GetComponent<AudioSource>().Play ();
  // This wraps within 1 to maxWorlds: stepping up from maxWorlds gives 1.
  if (WorldState < maxWorlds ) {
  WorldState ++;
  }
  else if (WorldState == maxWorlds ) {
  WorldState = 1;
  }
  setMenu ();
  resetPress();
  }
}
}
public void StateDown () {
if(paused == true){
downButton.SendMessage("press", SendMessageOptions.DontRequireReceiver);
if(canPress == true){
uiDown.GetComponent<AudioSource>().Play ();
    // Stepping down from 1 gives 0, which becomes maxWorlds (6).
    if (WorldState > 0 ) {
     WorldState --;
    }
    if (WorldState == 0 ) {
        WorldState = maxWorlds;
    }
    setMenu ();
    resetPress();
    }
 }
}
//Push fires this when it clicks
public void resetPress () {
 canPress = false;
 canPress = true;
}
//called by checkpoint to change
public void remoteSet (int newState ){
// Not range-checked. Values outside 1 to 8 leave every world hidden.
WorldState = newState;
setMenu ();
}
public void setMenu () {
  //turn em
world1.SetActive(false);
world2.SetActive(false);
world3.SetActive(false);
world4.SetActive(false);
world5.SetActive(false);
world6.SetActive(false);
worldSpecial.SetActive(false);
worldMiniGames.SetActive(false);
//turn em back on
if(WorldState == 1 ){
world1.SetActive(true);
}
if(WorldState == 2 ){
world2.SetActive(true);
}
if(WorldState == 3 ){
world3.SetActive(true);
}
if(WorldState == 4 ){
world4.SetActive(true);
}
if(WorldState == 5 ){
world5.SetActive(true);
}
if(WorldState == 6 ){
world6.SetActive(true);
}
if(WorldState == 7 ){
worldSpecial.SetActive(true);
}
if(WorldState == 8 ){
worldMiniGames.SetActive(true);
}
}

public void pauseGame(){
    paused = true;
}
public void resumeGame () {
    paused = false;
	pauseCam.SetActive(false);
}
public void Update () {
//Button
if( Input.GetAxisRaw("Horizontal") != 0 && axisInUse == false) {
	// Between -0.5 and 0.5 the axis neither steps nor sets the latch, so a light tilt does nothing
	// until it passes the threshold.
	if( Input.GetAxisRaw("Horizontal") > 0.5f ){
		StateUp();
		axisInUse = true;
	}
	if( Input.GetAxisRaw("Horizontal") < -0.5f ){
		StateDown();
		axisInUse = true;
	}
}
if (Input.GetAxisRaw("Horizontal") == 0)
	axisInUse = false;
	//Buttons
	
if( InputManager.ActiveDevice.DPadRight.WasPressed ){
        StateUp();
	}
	if( InputManager.ActiveDevice.DPadLeft.WasPressed ){
        StateDown();
	}
	}
}
