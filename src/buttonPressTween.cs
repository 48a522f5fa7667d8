/*
 * Gives a button a quick press pulse by scaling it up slightly and back with iTween.
 */
using UnityEngine;
using System.Collections;

public class buttonPressTween : MonoBehaviour
{
	
	
	public buttonPressTween ()
	{
	}
	
	/// <summary>
	/// Scales x and y to 1.1 over 0.1 s, then back to 1 after a 0.1 s delay. ignoretimescale keeps
	/// the pulse working while the game is paused; z is left as it is.
	/// </summary>
	public void press () {
		
		Hashtable hashDown = new Hashtable();
		hashDown.Add ("EaseType","linear");
		hashDown.Add ("x", (1.1f));
		hashDown.Add ("y",1.1f);
		hashDown.Add ("time",0.1f);
		hashDown.Add ("ignoretimescale",true);
		
		
		iTween.ScaleTo (gameObject, hashDown);
		
		Hashtable hashUp = new Hashtable();
		hashUp.Add ("EaseType","linear");
		hashUp.Add ("x", 1);
		hashUp.Add ("y",1);
		hashUp.Add ("time",0.1f);
		hashUp.Add ("ignoretimescale",true);
		
		hashUp.Add ("delay",0.1f);
		iTween.ScaleTo (gameObject, hashUp);
		
	}
	
	
	
	
	
}
