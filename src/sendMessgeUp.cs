/*
 * Receives snowball messages and starts the linked boogers script's snowball coroutine.
 */
using UnityEngine;

public class sendMessgeUp : MonoBehaviour {
public boogers script;

public void Start(){
}


public void snowball(int damage){
StartCoroutine(script.snowball());
}
}
