/*
 * Declares an empty per-frame Update, so the component does no work each frame.
 */
using UnityEngine;

public class BlastBlock : MonoBehaviour
{
	public virtual  void Update () 
	{
	}
}
