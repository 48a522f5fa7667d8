/*
 * Any collider entering this trigger stops the boss's scheduled orb attacks.
 */
using UnityEngine;


public class boss4StopAttack : MonoBehaviour {

 public boss4 boss;

  public void OnTriggerEnter(Collider other) {  
   boss.cancel();
  }
}
