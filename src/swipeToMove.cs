/*
 * Each frame, while the first touch is moving, copies that touch's movement since the last frame
 * into a local.
 */
using UnityEngine;

[System.Serializable]
public partial class swipeToMove : MonoBehaviour
{
    public float speed;

	public swipeToMove()
	{
		speed = 0.1f;
	}

	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{
			Vector2 touchDeltaPosition;
			if (Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				touchDeltaPosition = Input.GetTouch(0).deltaPosition;
			}
		}
	}
}
