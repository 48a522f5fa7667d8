/*
 * Applies the stored resolution and fullscreen choice on Awake. On Submit or the controller's
 * first action button, fades the logo, shows the loading object and loads level100 one second
 * later.
 */
using UnityEngine;
using System.Collections;
using InControl;

[System.Serializable]
public partial class titleScript : MonoBehaviour
{
	public  GameObject titleLogo;

	public  GameObject loading;

    public int setX;

    public int setY;

    public int fullS;

    public bool isFullScreen;

    public titleScript()
    {
		isFullScreen = true;
    }

	public virtual void Awake()
	{
		Debug.Log("Somethign is being called from titleScript js");
        setX = PlayerPrefs.GetInt("setX");
        setY = PlayerPrefs.GetInt("setY");
        fullS = PlayerPrefs.GetInt("fullS");
// A fullS of 0 means fullscreen and 1 means windowed; any other value keeps the constructor's
// true.
if (fullS == 0) {
			isFullScreen = true;
		}

if (fullS == 1) {
			isFullScreen = false;
		}

        // A setX of 0, which GetInt also returns for a missing key, selects 1920x1200 fullscreen.
        // A positive setX uses the stored size; a negative one leaves the resolution unchanged.
        if (setX == 0)
        {
            Screen.SetResolution(1920, 1200, true);
        }
        else
        {
            if (setX > 0)
            {
                Screen.SetResolution(setX, setY, isFullScreen);
            }
        }
	}

	public virtual void Update()
	{
		// Each press starts its own startGame coroutine.
		if (InputManager.ActiveDevice.Action1.WasPressed)
		{
			StartCoroutine(startGame());
		}

		if (Input.GetButtonDown("Submit"))
		{
			StartCoroutine(startGame());
		}
	}

	public virtual IEnumerator startGame()
	{
		iTweenEvent.GetEvent(titleLogo, "fade").Play();
		loading.SetActive(true);
		yield return new WaitForSeconds(1);
		Application.LoadLevel("level100");
	}
}
