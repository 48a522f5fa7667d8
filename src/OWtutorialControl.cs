/*
 * Shows a tutorial helper while the player is inside this trigger. Entering starts activate, which
 * after 0.1 s plays pushSound and instantiates helperPrefab at helperLoc. Leaving hides the pop-up
 * and close button objects at once and starts deactivate, which after 0.35 s destroys every object
 * tagged tutorialOW.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class OWtutorialControl : MonoBehaviour{
public GameObject allPopUps;
public GameObject helperPrefab;
public AudioSource pushSound;
public GameObject cam;
public int zoomLength = 2;
public GameObject cam2;
public GameObject closeButton;
public GameObject helperLoc;

public void Start(){
}
public IEnumerator activate () {
yield return new WaitForSeconds(0.1f);
pushSound.Play();
GameObject helpPrefab = (GameObject)Instantiate(helperPrefab, helperLoc.transform.position, Quaternion.identity);
helpPrefab.SetActive(true);
}
public IEnumerator deactivate () {
yield return new WaitForSeconds(0.35f);
// Works by tag rather than by reference, so it removes every tutorialOW object in the scene,
// including ones this trigger did not create.
GameObject[] helpers = GameObject.FindGameObjectsWithTag("tutorialOW");
for (int i = 0; i < helpers.Length; i++)
         Destroy(helpers[i]);
}
public void killbuttons () {
pushSound.Play();
allPopUps.gameObject.SetActiveRecursively (false);
closeButton.gameObject.SetActiveRecursively (false);
}
public void OnTriggerEnter(Collider other) {
if(other.gameObject.CompareTag("Player")) {
// A deactivate still pending from a quick exit would remove the new helper.
StopAllCoroutines();
StartCoroutine(activate());
    }
}

public void OnTriggerExit(Collider other) {
    if(other.gameObject.CompareTag("Player")) {
StartCoroutine(deactivate());
killbuttons();
  }
  }
}
