/*
 * Plays a fixed title-character timeline of about 16.5 seconds: run in, idle, a 0.6 second smile,
 * fire and lift up, wiggle, come down with jumpLand, idle, then a 0.3 second wink.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public partial class titleSequence : MonoBehaviour
{
	public  GameObject dude;

	public  Animation animationTarget;

	public  GameObject face;

	public  GameObject smile;

	public  GameObject wink;

	public  ParticleSystem fire;

	public  GameObject fireLight;

	public virtual IEnumerator Start()
	{
		animationTarget["jump"].wrapMode = WrapMode.Once;
		animationTarget["jumpLand"].wrapMode = WrapMode.Once;
		animationTarget["run"].wrapMode = WrapMode.Loop;
		animationTarget["idleLeft"].wrapMode = WrapMode.Loop;
		animationTarget["idleRight"].wrapMode = WrapMode.Loop;
		// jumpLand and attack sit on layer 2, above the looping clips on the default layer 0, and
		// jumpLand plays at double speed.
		animationTarget["jumpLand"].layer = 2;
		animationTarget["attack"].layer = 2;
		animationTarget["jumpLand"].speed = 2;
		yield return new WaitForSeconds(2);
		iTweenEvent.GetEvent(dude, "walkIn").Play();
		animationTarget.CrossFade("run");
		yield return new WaitForSeconds(3);
		animationTarget.CrossFade("idleRight");
		yield return new WaitForSeconds(1);
		// face is swapped with smile here and with wink later, so only one of each pair is active
		// at a time.
		face.SetActive(false);
		smile.SetActive(true);
		yield return new WaitForSeconds(0.6f);
		face.SetActive(true);
		smile.SetActive(false);
		yield return new WaitForSeconds(2);
		// The fire and its light run from 8.6 to 13.6 seconds into the sequence, covering goUp and
		// wiggle, and both stop as moveDown starts.
		fire.Play();
		fireLight.SetActive(true);
		iTweenEvent.GetEvent(dude, "goUp").Play();
		yield return new WaitForSeconds(3);
		iTweenEvent.GetEvent(dude, "wiggle").Play();
		yield return new WaitForSeconds(2);
		fire.Stop();
		fireLight.SetActive(false);
		iTweenEvent.GetEvent(dude, "moveDown").Play();
		yield return new WaitForSeconds(0.8f);
		animationTarget.CrossFade("jumpLand");
		yield return new WaitForSeconds(0.8f);
		animationTarget.CrossFade("idleRight");
		yield return new WaitForSeconds(1);
		face.SetActive(false);
		wink.SetActive(true);
		yield return new WaitForSeconds(0.3f);
		face.SetActive(true);
		wink.SetActive(false);
	}

	public virtual void Update()
	{
	}
}
