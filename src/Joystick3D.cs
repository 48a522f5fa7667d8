/*
 * Virtual on-screen joystick driven by touch. Each frame Update walks the active touches and lets
 * a touch that begins on the knob's collider take ownership by finger id. It then moves the knob
 * under that finger, clamped to radius in local space, and turns the knob offset into the
 * normalized position vector. When no finger is down, or the owning finger lifts or is cancelled,
 * ResetJoystick releases ownership, recenters the knob and fades knob and background to invisible.
 * The saved controls setting picks a floating mode, where the background jumps to new touches on
 * the left of the screen, or a locked mode pinned to the dpad object; Awake and OnEnable both
 * apply it.
 */
using UnityEngine;

[System.Serializable]
public class Joystick3D : MonoBehaviour {
public GameObject joystick;
public GameObject bg;
/// <summary>
/// Per-axis thresholds: after normalization and snapping, any axis whose absolute value is below
/// the matching component is set to 0.
/// </summary>
public Vector2 deadzone;
public float radius = 1.0f;
/// <summary>
/// Set true by every reset; the first frame a finger owns the knob makes knob and background opaque
/// and clears it, so the fade-in happens once per grab.
/// </summary>
public bool touched;
public bool locked = false;
public int controls = 1;
public GameObject dpad;
public Camera cam;
public Collider joyCol;
/// <summary>
/// -1 means no finger owns the knob; otherwise it holds the Touch.fingerId being followed.
/// </summary>
public int lastfingerid = -1;
public Vector2 position;
public float xClampMin;
public float xClampMax;
public float yClampMin;
public float yClampMax;
public void Awake(){
        joyCol = joystick.GetComponent("Collider") as Collider;
        xClampMin = -bg.transform.localScale.x/2;
xClampMax = bg.transform.localScale.x/2;
yClampMin = -bg.transform.localScale.y/2;
yClampMax = bg.transform.localScale.y/2;
// 0 selects floating and 1 selects locked; any other value leaves locked and the dpad renderer as
// they were. GetInt returns 0 for a missing key, so floating is the default.
controls = PlayerPrefs.GetInt("controls");
		if(controls == 0){
		locked = false;
		dpad.gameObject.GetComponent<Renderer>().enabled = false;
		}
		if(controls == 1){
		locked = true;
		dpad.gameObject.GetComponent<Renderer>().enabled = true;
		}
       ResetJoystick();
}
/// <summary>
/// Repeats Awake's setup, so a controls value saved while the object was inactive takes effect when
/// it is enabled again.
/// </summary>
public void OnEnable () {
       controls = PlayerPrefs.GetInt("controls");
		if(controls == 0){
		locked = false;
		dpad.gameObject.GetComponent<Renderer>().enabled = false;
		}
		if(controls == 1){
		locked = true;
		dpad.gameObject.GetComponent<Renderer>().enabled = true;
		}
       ResetJoystick();
}
public void Disable () {
       //Make Joystick Disabled
       this.gameObject.active = false;
}
public void ResetJoystick () {
        //Release the finger control and set the joystick back to the default position
        lastfingerid = -1;
        // In floating mode the background waits at a fixed world point until a new touch moves it.
        if(!locked)
        bg.transform.position= new Vector3(-369.3f,5,-23);
       
        if(locked){
        bg.transform.position = dpad.transform.position;
        Color color = bg.transform.GetComponent<Renderer>().material.color;
  		color.a = 1;
  		bg.transform.GetComponent<Renderer>().material.color = color;
        }
        joystick.transform.localPosition = Vector3.zero;
        // Primes the one-time fade-in for the next finger that takes the knob.
        touched = true;
 		Color col = joystick.transform.GetComponent<Renderer>().material.color;
  		col.a = 0;
  		joystick.transform.GetComponent<Renderer>().material.color = col;
 		Color bgCol = bg.transform.GetComponent<Renderer>().material.color;
  		bgCol.a = 0;
  		bg.transform.GetComponent<Renderer>().material.color = bgCol;
}
public void Update(){
    // With no touches this runs every frame, so the knob stays centered and hidden.
    if(Input.touchCount == 0)
        ResetJoystick();
    else{
        for(int i=0;i<Input.touchCount;i++){
            Touch touch = Input.GetTouch(i);
            bool touchedthisJoy = false;
            if(touch.phase == TouchPhase.Began){
                Ray ray = cam.ScreenPointToRay(touch.position);
                RaycastHit hit = new RaycastHit();
                // Only in floating mode and only in the left 45% of the screen, e.g. x below 450
                // px on a 1000 px wide screen; the background goes to the world point 1 unit in
                // front of the camera.
                if(touch.position.x < Screen.width * .45f && !locked)//don't allow controller to be placed in the middle of screen
                {
               		Vector3 pos = cam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 1));
                    bg.transform.position = pos;
                }
                // The ray is limited to 2 units, and only a hit on the knob's own collider counts.
                if(Physics.Raycast(ray, out hit,2)){
                    if(hit.collider == joyCol)
                     touchedthisJoy = true;
                }
            }
            if(touchedthisJoy){
                // True for any finger other than the current owner, so a new touch that begins on
                // the knob takes over from the previous one.
                if(lastfingerid == -1 || lastfingerid != touch.fingerId){
                    lastfingerid = touch.fingerId;
                }
            }
            if(lastfingerid == touch.fingerId){
                Vector3 pos = cam.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y, 1));
                joystick.transform.position = pos;
                if(touched){
 				Color col = joystick.transform.GetComponent<Renderer>().material.color;
  				col.a = 1;
  				joystick.transform.GetComponent<Renderer>().material.color = col;
 				Color bgCol = bg.transform.GetComponent<Renderer>().material.color;
  				bgCol.a = 1;
  				bg.transform.GetComponent<Renderer>().material.color = bgCol;
                touched = false;
                }
                
                // Flattening z first makes the clamp measure only the planar offset;
                // ClampMagnitude keeps the direction, e.g. radius 1 and offset (3,4) become
                // (0.6,0.8).
                joystick.transform.localPosition = new Vector3(joystick.transform.localPosition.x, joystick.transform.localPosition.y, 0);
                joystick.transform.localPosition = Vector3.ClampMagnitude(joystick.transform.localPosition, radius);
                if(touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    ResetJoystick();
            }
        }//For each Touch
    }//Touch Count
    
    // Example: local x 0.5 with background scale x 2 gives 0.25, which the snap below turns into
    // 1; y is doubled, so local y 0.1 with scale 1 gives 0.2.
    position.x = joystick.transform.localPosition.x/bg.transform.localScale.x;
    position.y = joystick.transform.localPosition.y/bg.transform.localScale.y*2;
    //these two magic numbers controll the face the player walks in overworld. 
    if(position.x > .2f){position.x = 1;}
    if(position.x < -.3f){position.x = -1;}
    
    //Apply Deadzone Calculations
    float absX = Mathf.Abs(position.x);
    float absY = Mathf.Abs(position.y);
    // The deadzone is applied after snapping, so a snapped x of ±1 is only zeroed if deadzone.x
    // exceeds 1.
    if(absX < deadzone.x){position.x = 0;}
    if(absY < deadzone.y){position.y = 0;}
}
}
