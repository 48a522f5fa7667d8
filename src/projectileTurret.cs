using UnityEngine;

/// <summary>
/// Fires one projectile per call along the turret's forward axis, so aiming the turret (or LookAt
/// on its holder) aims the shot.
/// </summary>
public class projectileTurret : MonoBehaviour
{
	public Rigidbody projectile;
	public float speed = 10;
	public AudioSource shootSound;

	public void shooting(){
		Rigidbody instantiatedProjectile = (Rigidbody)Instantiate(projectile, transform.position, transform.rotation);
		instantiatedProjectile.velocity = transform.TransformDirection(Vector3.forward * speed);
		shootSound.Play();
	}

	public void Action(){
		shooting();
	}

	// PlatformController.shoot broadcasts "Shoot"; only the active form's turret receives it.
	public void Shoot(){
		shooting();
	}
}
