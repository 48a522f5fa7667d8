/*
 * Fires one rigidbody projectile per shoot call from this object's position, along its local right
 * axis, plus a puff effect; bossTrigger calls shoot.
 */
using UnityEngine;


public class bossCannon : MonoBehaviour 
{
	public Rigidbody projectile;
	public float shootSpeed;
	public float shootRate;
	public float shotStart;
	public AudioSource bulletSound;
	public GameObject poof;
	public GameObject cannonActive;
	
	public bossCannon ()
	{
		shootSpeed = 0.5f;
		shootRate = 0.5f;
		shotStart = 0.5f;
	}
	
	public void shoot(){
		
		Rigidbody instantiatedProjectile = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
			
			// TransformDirection turns local right into world space, so the shot follows the
			// cannon's rotation; the default speed is 0.5.
			instantiatedProjectile.velocity = transform.TransformDirection( Vector3.right * shootSpeed);
			
			Instantiate(poof, transform.position, transform.rotation);
			
	}
	
	
	
	
	
}
