/*
 * Shows skipArt two seconds after start. It broadcasts skip to the MenubuttonScrips object on the
 * y key, on Action4, or when the left mouse button is released on the lower half of the screen.
 */
using System.Collections;
using UnityEngine;

public class skipButton : MonoBehaviour {

public GameObject skipArt;

public IEnumerator Start(){
yield return new WaitForSeconds(2);
skipArt.SetActive(true);
}
public void skip(){

GameObject menuButtons;
menuButtons = GameObject.Find("MenubuttonScrips");
menuButtons.BroadcastMessage("skip");
}


public void Update () {
    if (Input.GetKeyDown ("y") || InControl.InputManager.ActiveDevice.Action4.WasPressed) {
        skip();
    }
    
    if (Input.GetMouseButtonUp(0)){
    // Mouse y counts from the bottom, so on a 1080-pixel screen only releases below 540 skip.
    if (!(Input.mousePosition.y >= Screen.height/2)){
    skip();
    }
    }
}
}
