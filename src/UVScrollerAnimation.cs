/*
 * Scrolls the material's main texture over time, with X moving at a tenth of Y's rate. At the
 * default speed 0.1, ten seconds gives offset 1 and a texture offset of (0.1, 1).
 */
using UnityEngine;

public class UVScrollerAnimation : MonoBehaviour
{
	public float scrollSpeed;
	public float offset;
	public Renderer rend;

	public UVScrollerAnimation ()
	{
		scrollSpeed = 0.1f;
	}
	
	public virtual  void Start () 
	{
	   rend = GetComponent<Renderer>();
	}
	
	public virtual  void Update () 
	{
	   offset = Time.time * scrollSpeed;
	   rend.material.SetTextureOffset ("_MainTex", new Vector2(offset /10, offset));
	}
}
