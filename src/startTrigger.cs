/*
 * When an object tagged Player enters, sends that object levelSpawn; nothing is raised if no
 * component on it receives the message.
 */
using UnityEngine;

[System.Serializable]
public partial class startTrigger : MonoBehaviour
{

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			other.gameObject.SendMessage("levelSpawn", SendMessageOptions.DontRequireReceiver);
		}
	}
}
