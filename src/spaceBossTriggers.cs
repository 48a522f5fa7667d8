/*
 * Trigger volume that drives bossScript from its inspector flags. An entrant tagged miniBoss fires
 * every set flag: face right or face left as a coroutine, taunt, or refill health. An entrant
 * tagged Player can only fire refill.
 */
using UnityEngine;

[System.Serializable]
public partial class spaceBossTriggers : MonoBehaviour
{
	public  bool right;

	public  bool left;

	public  bool start;

	public  bool refill;

	public  spaceBoss bossScript;

	public virtual void Start()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("miniBoss"))
		{
			if (right)
			{
				StartCoroutine(bossScript.faceRight());
			}

			if (left)
			{
				StartCoroutine(bossScript.faceLeft());
			}

			if (start)
			{
				bossScript.taunt();
			}

			if (refill)
			{
				Debug.Log("refill health");
				bossScript.refillHealth();
			}
		}

		if (other.gameObject.CompareTag("Player"))
		{
			if (refill)
			{
				Debug.Log("refill health");
				bossScript.refillHealth();
			}
		}
	}
}
