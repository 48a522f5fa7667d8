using UnityEngine;

public class cameraManagerWii : MonoBehaviour
{

    //main camera
    public Camera camGamePlay;
    //gamepad camera
    public GameObject[] camGameGamePad;
    //value if gamepad audio is on
    public int audioGamePad;
	// Use this for initialization
	public cameraManagerWii ()
	{
		
	}

    public void Start()
    {
        
    }

    public void switchToPad ()
	{
               
    }

	public void switchToTV ()
	{
        
    }
    
    // function to switch the audio on or off for gamepad play
    public void switchAudio ()
	{
        // Toggles between 0 and 1 and saves the choice; any other value leaves everything
        // unchanged.
        if (audioGamePad == 0)
        {
            audioGamePad = 1;
            // The in-memory value and the saved "audioGamepad" key must stay in step.
            PlayerPrefs.SetInt("audioGamepad", 1);
            switchToPad();

        }
        else if (audioGamePad == 1)
        {
            audioGamePad = 0;
            PlayerPrefs.SetInt("audioGamepad", 0);
            switchToTV();
        }
        
                      
    }
    
    
    
    
}
