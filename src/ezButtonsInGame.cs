/*
 * Pauses play by setting the time scale to 0 and showing the pause menu.
 */
using UnityEngine;

public class ezButtonsInGame : MonoBehaviour
{
	public GameObject pauseMenu;

	public void pauseGame(){
		Time.timeScale = 0;
		pauseMenu.SetActive(true);
	}
}
