using System.Collections;
using UnityEngine;

/// <summary>
/// The space mini boss (tagged "miniBoss"). spaceBossTriggers turn it at each end, so it paces
/// back and forth along x; bossFireTrigger sends it snowball.
/// </summary>
public class spaceBoss : MonoBehaviour
{
	public int health = 9;
	public int fullHealth = 9;
	public float speed = 2;
	public Animation animationTarget;
	public AudioSource laughSound;
	public GameObject flatPoof;
	private float direction;
	private bool shot;

	public void Update(){
		if (!shot){
			transform.position += new Vector3(speed * direction, 0, 0) * Time.deltaTime;
		}
	}

	// Stops for the one-second turn, then walks the new way.
	public IEnumerator faceRight(){
		direction = 0;
		iTweenEvent.GetEvent(gameObject, "faceRight").Play();
		yield return new WaitForSeconds(1);
		direction = 1;
	}

	public IEnumerator faceLeft(){
		direction = 0;
		iTweenEvent.GetEvent(gameObject, "faceLeft").Play();
		yield return new WaitForSeconds(1);
		direction = -1;
	}

	public void taunt(){
		animationTarget.Play("taunt");
		laughSound.Play();
	}

	public void refillHealth(){
		health = fullHealth;
	}

	public IEnumerator snowball(int damage){
		if (!shot){
			health -= damage;
			if (health < 1){
				shot = true;
				Instantiate(flatPoof, transform.position, Quaternion.identity);
				yield return new WaitForSeconds(.5f);
				Instantiate(flatPoof, transform.position, Quaternion.identity);
				((scoreKeeper)GameObject.Find("dude").GetComponent(typeof(scoreKeeper))).baddiePointBoss();
				Destroy(gameObject);
			}
		}
	}
}
