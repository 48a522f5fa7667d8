/*
 * Teleports the player object found as "dude" between pointA and pointB when portDude is called
 * with port 1 or 2. Start finds the HUD and hides pointB on one-way portals, then after one second
 * looks up the player, its PlatformController and the fader, which portDude relies on. portDude
 * freezes the player, can play a warp effect and a fade-out, and then starts portGuy or
 * portGuySpace. Those move the player, clear canPort and give control back after a delay, while
 * fadeIn fades the screen back after additionalTtime.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class Twowayportal : MonoBehaviour
{
	public bool space;
	public bool needsFade = true;
	public GameObject target;
	public AudioSource trasnportSound;
	public GameObject pointA;
	public GameObject pointB;
	public GameObject fader;
	public bool canPort = true;
	public bool twoWay;
	public GameObject hudParent;
	public PlatformController dude;
	public int port;
	public int localPort;
	public ParticleSystem spaceParts;
	public float additionalTtime;

	public virtual IEnumerator Start()
	{
		// The HUD lookup runs before the one-second wait, but the player and fader lookups run
		// after it.
		hudParent = GameObject.Find("hudPARENT");
		if (!twoWay)
		{
			pointB.gameObject.SetActive(false);
		}
		yield return new WaitForSeconds(1);
		target = GameObject.Find("dude");
		fader = GameObject.Find("Fader");
		dude = (PlatformController)target.GetComponent(typeof(PlatformController));
	}

	/// <summary>
	/// needsFade and space pick exactly one of four branches, and each branch sets its own timing.
	/// For example, a space portal with a fade waits 1 s for the warp, fades out, then waits 0.3 s
	/// more before it moves the player. Once canPort is false, calls do nothing.
	/// </summary>
	public virtual IEnumerator portDude(int port)
	{
		FadeLogic fadeScript = (FadeLogic)fader.GetComponent(typeof(FadeLogic));
		if (canPort){
			localPort = port;
			if (!needsFade && !space)
			{
				dude.cantMove();
				StartCoroutine_Auto(portGuy());
			}
			if (needsFade && !space)
			{
				dude.cantMove();
				fadeScript.quickFadeOut();
				StartCoroutine_Auto(fadeIn());
				yield return new WaitForSeconds(1);
				StartCoroutine_Auto(portGuy());
			}
			if (needsFade && space)
			{
				dude.cantMove();
				dude.warpPlay();
				yield return new WaitForSeconds(1);
				fadeScript.quickFadeOut();
				StartCoroutine_Auto(fadeIn());
				yield return new WaitForSeconds(0.3f);
				StartCoroutine_Auto(portGuySpace());
			}
			if (space && !needsFade)
			{
				dude.cantMove();
				dude.warpPlay();
				yield return new WaitForSeconds(1.5f);
				StartCoroutine_Auto(portGuySpace());
			}
		}
	}

	/// <summary>
	/// Port 1 sends the player to pointB and port 2 sends it to pointA. Any other value still
	/// clears canPort and restores movement without moving the player.
	/// </summary>
	public virtual IEnumerator portGuy()
	{
		if (localPort == 1)
		{
			target.transform.position = pointB.transform.position;
			// The cast truncates the z value, so a z of 2.7 stores 2.
			dude.zpos = (int)pointB.transform.position.z;
		}
		if (localPort == 2)
		{
			target.transform.position = pointA.transform.position;
			dude.zpos = (int)pointA.transform.position.z;
		}
		canPort = false;
		yield return new WaitForSeconds(1);
		dude.canMove();
		dude.warpStop();
	}

	public virtual IEnumerator portGuySpace()
	{
		if (localPort == 1)
		{
			target.transform.position = pointB.transform.position;
			dude.zpos = (int)pointB.transform.position.z;
		}
		if (localPort == 2)
		{
			target.transform.position = pointA.transform.position;
			dude.zpos = (int)pointA.transform.position.z;
		}
		canPort = false;
		// Space teleports hold the player for 1.5 s instead of 1 s.
		yield return new WaitForSeconds(1.5f);
		dude.canMove();
		dude.warpStop();
	}

	/// <summary>
	/// The fade-in is delayed by additionalTtime, which lets a portal lengthen its dark period.
	/// </summary>
	public virtual IEnumerator fadeIn()
	{
		yield return new WaitForSeconds(additionalTtime);
		FadeLogic fadeScript = (FadeLogic)fader.GetComponent(typeof(FadeLogic));
		StartCoroutine_Auto(fadeScript.quickFadeIn());
	}

	/// <summary>
	/// Waits one second and then lets the portal teleport again.
	/// </summary>
	public virtual IEnumerator resetPorts()
	{
		yield return new WaitForSeconds(1);
		canPort = true;
	}
}
