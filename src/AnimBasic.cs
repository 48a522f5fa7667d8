/*
 * Sets the idle clip to loop and plays it once at start.
 */
using UnityEngine;

public class AnimBasic : MonoBehaviour
{
	public Animation animationGuy;

	public virtual  void Start () 
	{
		animationGuy["idle"].wrapMode = WrapMode.Loop;
		animationGuy.Play("idle");
	}
}
