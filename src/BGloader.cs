/*
 * Chooses which background object to switch on when the scene starts, using the background code
 * saved in PlayerPrefs. An overworld flag of 1 overrides that code to 0. Each recognized code
 * activates its one matching object, and any other code activates nothing.
 */
using UnityEngine;

public class BGloader : MonoBehaviour
{
	public GameObject bg0;
	public GameObject bg0101;
	public GameObject bg0102;
	public GameObject bg0201;
	public GameObject bg0202;
	public GameObject bg3;
	public GameObject bg0301;
	public GameObject bg0302;
	public GameObject jungle;
	public GameObject jungleNight;
	public GameObject castle;
	public GameObject space1;
	public GameObject space2;
	public int overWorld;
	public float bg;

	public BGloader ()
	{
		bg  = 1;
	}
	
	public virtual  void Start () 
	{
		overWorld = PlayerPrefs.GetInt("overworld");
		// GetInt returns 0 for a missing key, so with no saved background bg becomes 0; the
		// constructor's value of 1 is replaced here whenever Start runs.
		bg = PlayerPrefs.GetInt("background");

		if (overWorld == 1){
			bg = 0;
		}
		
		// Code 0 hides bg0101 instead of showing a background.
		if (bg == 0){
			bg0101.SetActiveRecursively(false);
		}
		
		if (bg == 803){
			bg0.SetActiveRecursively(true);
		}
		
		//101, 102
		if (bg == 101){
			bg0101.SetActiveRecursively(true);
		}
		if (bg == 102){
			bg0102.SetActiveRecursively(true);
		}
		
		//201, 202
		if (bg == 201){
			bg0201.SetActiveRecursively(true);
		}
		if (bg == 202){
			bg0202.SetActiveRecursively(true);
		}
		
		//301, 302
		if (bg == 301){
			bg0301.SetActiveRecursively(true);
		}
		if (bg == 302){
			bg0302.SetActiveRecursively(true);
		}
		
		//701
		if (bg == 701){
			jungle.SetActiveRecursively(true);
		}
		
		//702   
		if (bg == 702){
			jungleNight.SetActiveRecursively(true);
		}
		
		//703
		if (bg == 703){
			castle.SetActiveRecursively(true);
		}
		
		//3010
		if (bg == 3010){
			space1.SetActiveRecursively(true);
		}
		
		//3020
		if (bg == 3020){
			space2.SetActiveRecursively(true);
		}
		
		//backup/other overworld
		if (bg == 3){
			bg3.SetActiveRecursively(true);
		}
	}
	
}
