/*
 * Loops the TrainBackground clip at Speedage, which is applied once in Start, so later changes to
 * Speedage keep the old speed.
 */
using UnityEngine;

[System.Serializable]
public partial class trainaniation : MonoBehaviour
{
	public  Animation trainAnim;

	public  float Speedage;

	public trainaniation()
	{
		Speedage = 1f;
	}

	public virtual void Start()
	{
		trainAnim["TrainBackground"].wrapMode = WrapMode.Loop;
		trainAnim["TrainBackground"].speed = Speedage;
	}
}
