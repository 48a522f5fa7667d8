/*
 * Waits 0.2 seconds after the scene starts, then loads the titleLogos scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class opener : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(0.2f);
		Application.LoadLevel("titleLogos");
	}
}
