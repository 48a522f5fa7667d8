/*
 * Plays a fixed 5-second sequence when it starts. It runs for 3 s, then crossfades to armed. After
 * 1.5 s it spawns particlePoof and hides the bomb's renderer, and 0.5 s later it destroys itself.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class bombGuyBoss : MonoBehaviour
{
    public GameObject particlePoof;
    public GameObject bombHide;
    public GameObject cam2;
           
    public IEnumerator Start()
    {
        GetComponent<Animation>().Play("run");
        yield return new WaitForSeconds(3);
        GetComponent<Animation>().CrossFade("armed");
        yield return new WaitForSeconds(1.5f);
        Instantiate(particlePoof, transform.position, Quaternion.identity);
        bombHide.gameObject.GetComponent<Renderer>().enabled = false;
        yield return new WaitForSeconds(0.5f);
        Destroy(gameObject);
    }
}
