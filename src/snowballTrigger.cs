/*
 * On Player contact this spawns the snowBall prefab at spawnLocation's position and rotation. It
 * then destroys this trigger object, so it fires once.
 */
using UnityEngine;

public class snowballTrigger : MonoBehaviour {

public GameObject snowBall;
public GameObject spawnLocation;

public void OnTriggerEnter (Collider other){
if (other.gameObject.CompareTag("Player")){
Debug.Log("Debug - snowball time :)");
Instantiate(snowBall, spawnLocation.gameObject.transform.position, spawnLocation.gameObject.transform.rotation);
Destroy(gameObject);

}

}
}
