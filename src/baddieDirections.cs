/*
 * Steers baddies that enter this trigger by sending them movement messages.
 */
using UnityEngine;
using System;

// moves the baddies

[Serializable]
public class baddieDirections : MonoBehaviour
{
	public bool makeRight;
	public bool makeLeft;
	public bool attack;
	public bool flyRight;
	public bool flyLeft;

	/// <summary>
	/// The flags are independent, so several can be set at once, and each set flag sends its
	/// message in the order written. DontRequireReceiver means a baddie without a matching method
	/// ignores that message without an error.
	/// </summary>
	public virtual void OnTriggerEnter( Collider other)
	{
		if (other.gameObject.CompareTag("baddie"))
		{
			if (makeRight)
			{
				other.gameObject.SendMessage("walkRight", SendMessageOptions.DontRequireReceiver);
			}
			if (makeLeft)
			{
				other.gameObject.SendMessage("walkLeft", SendMessageOptions.DontRequireReceiver);
			}
			if (attack)
			{
				other.gameObject.SendMessage("attack", SendMessageOptions.DontRequireReceiver);
			}
			if (flyRight)
			{
				other.gameObject.SendMessage("flyRight", SendMessageOptions.DontRequireReceiver);
			}
			if (flyLeft)
			{
				other.gameObject.SendMessage("flyLeft", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
