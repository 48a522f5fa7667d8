/*
 * Holds the positions and sizes of three on-screen controls (fire, jump and a pad) as integers
 * stored in PlayerPrefs under keys matching the field names. Start loads them, using 0 for any key
 * not yet stored. Each nudge method shifts one value by amount. Position nudges write their value
 * back at once. Size methods only change the fields, so sizes persist only when saveControls runs
 * afterward.
 */
using UnityEngine;

public class setControls : MonoBehaviour {

/// <summary>
/// This is the step used by every nudge method. With 5, padRight turns padX 100 into 105 and saves
/// it.
/// </summary>
public int amount = 5;

public int fireX;
public int fireY;
public int fireH;
public int fireW;
public int jumpX;
public int jumpY;
public int jumpH;
public int jumpW;
public int padX;
public int padY;
public int padH;
public int padW;




public void Start () {

fireX = PlayerPrefs.GetInt("fireX");
fireY = PlayerPrefs.GetInt("fireY");
fireH = PlayerPrefs.GetInt("fireH");
fireW = PlayerPrefs.GetInt("fireW");
jumpX = PlayerPrefs.GetInt("jumpX");
jumpY = PlayerPrefs.GetInt("jumpY");
jumpH = PlayerPrefs.GetInt("jumpH");
jumpW = PlayerPrefs.GetInt("jumpW");

padX = PlayerPrefs.GetInt("padX");
padY = PlayerPrefs.GetInt("padY");
padH = PlayerPrefs.GetInt("padH");
padW = PlayerPrefs.GetInt("padW");



}


public void saveControls(){
PlayerPrefs.SetInt("fireX", fireX);
PlayerPrefs.SetInt("fireY", fireY);
PlayerPrefs.SetInt("fireH", fireH);
PlayerPrefs.SetInt("fireW", fireW);
PlayerPrefs.SetInt("jumpX", jumpX);
PlayerPrefs.SetInt("jumpY", jumpY);
PlayerPrefs.SetInt("jumpH", jumpH);
PlayerPrefs.SetInt("jumpW", jumpW);

PlayerPrefs.SetInt("padX", padX);
PlayerPrefs.SetInt("padY", padY);
PlayerPrefs.SetInt("padH", padH);
PlayerPrefs.SetInt("padW", padW);

}
		
/// <summary>
/// Despite the X in its name, this moves the pad along Y. The fire and jump XUp and XDown methods
/// do the same with their own Y.
/// </summary>
public void padXUp() {
padY = padY+amount;
PlayerPrefs.SetInt("padY", padY);
}

public void padXDown() {
padY = padY-amount;
PlayerPrefs.SetInt("padY", padY);
}

public void padLeft() {
padX = padX-amount;
PlayerPrefs.SetInt("padX", padX);
}

public void padRight() {
padX = padX+amount;
PlayerPrefs.SetInt("padX", padX);
}

/// <summary>
/// Grows height and width together by amount, so a 60 by 40 pad becomes 65 by 45.
/// </summary>
public void padSizeUp() {
padH = padH+amount;
padW = padW+amount;
}

public void padXSizeDown() {
padH = padH-amount;
padW = padW-amount;
}
//fire 
public void fireXUp() {
fireY = fireY+amount;
PlayerPrefs.SetInt("fireY", fireY);
}

public void fireXDown() {
fireY = fireY-amount;
PlayerPrefs.SetInt("fireY", fireY);
}

public void fireLeft() {
fireX = fireX-amount;
PlayerPrefs.SetInt("fireX", fireX);
}

public void fireRight() {
fireX = fireX+amount;
PlayerPrefs.SetInt("fireX", fireX);
}

public void fireSizeUp() {
fireH = fireH+amount;
fireW = fireW+amount;
}

public void fireXSizeDown() {
fireH = fireH-amount;
fireW = fireW-amount;
}
// jump 
public void jumpXUp() {
jumpY = jumpY+amount;
PlayerPrefs.SetInt("jumpY", jumpY);
}

public void jumpXDown() {
jumpY = jumpY-amount;
PlayerPrefs.SetInt("jumpY", jumpY);
}

public void jumpLeft() {
jumpX = jumpX-amount;
PlayerPrefs.SetInt("jumpX", jumpX);
}

public void jumpRight() {
jumpX = jumpX+amount;
PlayerPrefs.SetInt("jumpX", jumpX);
}

public void jumpSizeUp() {
jumpH = jumpH+amount;
jumpW = jumpW+amount;
}

public void jumpXSizeDown() {
jumpH = jumpH-amount;
jumpW = jumpW-amount;
}
}
