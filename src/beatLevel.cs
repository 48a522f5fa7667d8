/*
 * Ends a level in two stages. When a Player-tagged object enters the trigger, the animation plays
 * for 2 seconds, stops, and beatLevel is sent to that object. endLevel then starts levelComplete
 * on the dude's PlatformController and shows the fireworks 5 seconds later.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class beatLevel : MonoBehaviour
{
    public Animation animationTarget;
    public bool curtains;

    public GameObject endButton;
    public GameObject fireworks;
    public GameObject cam2;
    public GameObject letterbox;
    public GameObject controls;
    public GameObject padRight;
    public GameObject padLeft;
        
    public IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            animationTarget.Play("Take 001");
            yield return new WaitForSeconds(2);

            animationTarget.Stop("Take 001");
            other.gameObject.SendMessage("beatLevel");
        }
    }

    public IEnumerator endLevel()
    {
        
        cam2 = GameObject.Find("cam2");
        GameObject dude = GameObject.Find("dude");
        PlatformController PlatformScript = (PlatformController)dude.GetComponent(typeof(PlatformController));
        // This component starts the coroutine, so it runs only while this object stays active.
        StartCoroutine(PlatformScript.levelComplete());
        yield return new WaitForSeconds(5);
        this.fireworks.SetActive(true);
        
        
    }
}
