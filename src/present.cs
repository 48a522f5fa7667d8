/*
 * Rewards an object tagged Player for entering this trigger. On the first entry it plays the pop
 * tween and the open animation, and calls tenPoints on the scoreKeeper of the object named dude.
 * It then plays growSound, spawns particlePoof and, after a short pause, turns on the emitter
 * under OpenParts. The used flag limits that sequence to one run. If bouncer is set, every Player
 * entry also calls makeJumpBig on dude's PlatformController.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class present : MonoBehaviour
{
    public GameObject itemToWiggle;
    public GameObject particlePoof;
    public bool used;
    public GameObject target;
    public AudioSource growSound;
    public bool bouncer;
    public bool checkPoint;
    public Animation animationTarget;
    public GameObject OpenParts;
    public GameObject buttonArt;
    public bool needsRotate;
    /// <summary>
    /// Marks the present as opened, playing the animation without the score, sound or particles.
    /// </summary>
    public void isUsed()
    {
        animationTarget.Play("open");
        used = true;
    }
    public IEnumerator OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            if (!used)
            {
                iTweenEvent.GetEvent(itemToWiggle, "pop").Play();
                target = GameObject.Find("dude");
                animationTarget.Play("open");
                scoreKeeper someScript = (scoreKeeper) target.GetComponent(typeof(scoreKeeper));
                someScript.tenPoints();
                growSound.Play();
                Instantiate(particlePoof, transform.position, Quaternion.identity);
                if (needsRotate)
                    iTweenEvent.GetEvent(buttonArt, "rotate").Play();
                // used is set before the pause, so a second entry during the 0.267 seconds skips
                // the reward.
                used = true;
                yield return new WaitForSeconds(0.267f);
                OpenParts.GetComponent<ParticleEmitter>().emit = true;
            }
            // This block runs whether or not the present was already used.
            if (bouncer)
            {
                target = GameObject.Find("dude");
                PlatformController bounceScript = (PlatformController) target.GetComponent(typeof(PlatformController));
                bounceScript.makeJumpBig();
                growSound.Play();
            }
        }
    }
    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
        }
    }
}
