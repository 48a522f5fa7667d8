/*
 * Logs every screen resolution the display reports, then shows the first one in a text mesh.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class options : MonoBehaviour
{
	public TextMesh resolution;

	public options()
	{
	}

	public virtual void Start()
	{
		Resolution[] resolutions = Screen.resolutions;
		for (int i = 0; i < resolutions.Length; i++)
			print(resolutions[i].width + "x" + resolutions[i].height);
		// showRes logs the same list again, so each entry prints twice at start.
		showRes();
	}

	public virtual void Update()
	{
	}

	public virtual void showRes()
	{
		Resolution[] resolutions = Screen.resolutions;
		for (int i = 0; i < resolutions.Length; i++)
			print(resolutions[i].width + "x" + resolutions[i].height);
		resolution.text = resolutions[0].width + "x" + resolutions[0].height;
	}
}
