/*
 * Both trigger handlers run as coroutines, which Unity allows for these messages; for a
 * Player-tagged collider each only waits half a second, and other colliders end it at once.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SepiaTrigger : MonoBehaviour{
public IEnumerator OnTriggerEnter(Collider other) {
	if (other.gameObject.CompareTag("Player")) {
		yield return new WaitForSeconds (0.5f);
	}
}
public IEnumerator OnTriggerExit(Collider other) {
    if(other.gameObject.CompareTag("Player")) {
    		yield return new WaitForSeconds (0.5f);
  }
  }
}
