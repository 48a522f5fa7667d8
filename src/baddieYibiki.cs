/*
 * Drives one enemy. Each frame, Update picks a movement mode from the public flags in a fixed
 * priority: follows, oneWayLeft, oneWayRight, oneWayStop, then flightPath. It stops moving once
 * shot is set. walkLeft, walkRight, flyLeft and flyRight switch direction. attack plays an attack
 * clip and fires shooter. snowball and fireBreath count health down and run a timed death
 * sequence. Start must run first, because it caches the transform and finds the "dude" object that
 * following and scoring read from.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class baddieYibiki : MonoBehaviour
{

    public bool follows = false;
    public bool oneWayLeft = false;
    public bool oneWayRight = false;
    public bool oneWayStop = false;
    public bool flightPath = false;
    public bool boss = false;
    public bool mount =false;
    public int health = 1;
    public GameObject particlePoof;

    public GameObject targetA;
    public GameObject targetB;
    /// <summary>
    /// How often the flight path oscillates, in full cycles per second. At 0.1, one round trip
    /// between targetA and targetB takes 10 seconds.
    /// </summary>
    public float speed = 0.1f;
    public Rigidbody mover;
    public Animation animationTarget;
    public bool shot = false;
    public AudioSource baddieHitSound;
    public GameObject self;
    public GameObject flatPoof;
    public GameObject baddieTrigger;

    public GameObject PartBurned;
    public bool test;
    public projectileTurret shooter;

    public bool scorpion;
    public bool yibiki;
    public bool boogers;


    public GameObject target;
    /// <summary>
    /// Horizontal walking speed in units per second for the follow and one-way modes.
    /// </summary>
    public int smoothTime = 2;
    public float xOffset = 1.0f;
    public float yOffset = 1.0f;
    private Transform thisTransform;
    private Vector2 velocity;

    // Use this for initialization
    public void Start()
    {
        // Placing attack on layer 2 gives it priority over clips on lower layers while it plays.
        animationTarget["attack"].layer = 2;
        // Unless test is set, the enemy starts inactive, and its Update does not run until the
        // object is activated again.
        if (!test)
            gameObject.SetActiveRecursively(false);

        thisTransform = transform;
        // Found by name. Following and the score lookups in snowball and fireBreath all read this
        // object.
        target = GameObject.Find("dude");

        // Flying enemies loop both run and attack, so either clip keeps cycling while the flight
        // path oscillates.
        if (flightPath == true)
        {
            animationTarget.GetComponent<Animation>()["run"].speed = 1;
            animationTarget.GetComponent<Animation>()["run"].wrapMode = WrapMode.Loop;
            animationTarget.GetComponent<Animation>()["attack"].wrapMode = WrapMode.Loop;
        }
            
    }

    /// <summary>
    /// Each creature flag is checked on its own, so an enemy with several flags set attacks and
    /// fires once per flag, one after another. The wait before firing is 0.5 s for yibiki, 0.8 s
    /// for scorpion and 1.5 s for boogers. Play stops other clips on the same layer, while Blend
    /// mixes attack into what is already playing.
    /// </summary>
    public IEnumerator attack()
    {
        if (yibiki == true)
        {
            animationTarget.Play("attack");
            yield return new WaitForSeconds(0.5f);
            shooter.shooting();
        }

        if (scorpion == true)
        {
            animationTarget.Blend("attack");
            yield return new WaitForSeconds(0.8f);
            shooter.shooting();
        }

        if (boogers == true)
        {
            animationTarget.Blend("attack");
            yield return new WaitForSeconds(1.5f);
            shooter.shooting();
        }
    }

    // Update is called once per frame
    public void Update()
    {
        // Once a killing hit sets shot, the enemy holds still for its death sequence.
        if (!shot)
        {
            // Only the first true flag in this chain applies. So follows overrides every one-way
            // flag, and oneWayStop has no effect while oneWayLeft or oneWayRight is set.
            if (follows == true)
            {
                // Moves smoothTime units per second toward the target's x and turns to face it: 90
                // degrees when the target is to the right, 270 when it is to the left. When both x
                // values are equal, neither branch runs and the enemy stands still.
                if (target.transform.position.x > (thisTransform.position.x))
                {
                    animationTarget.Play("run");
                    transform.position = transform.position + new Vector3(smoothTime, 0, 0) * Time.deltaTime;
                    transform.eulerAngles = new Vector3(0, 90, 0);
                }
                if (target.transform.position.x < (thisTransform.position.x))
                {
                    transform.position = transform.position + new Vector3(-smoothTime, 0, 0) * Time.deltaTime;
                    animationTarget.Play("run");
                    transform.eulerAngles = new Vector3(0, 270, 0);
                }


            }
            else if (oneWayLeft == true)
            {
                transform.position = transform.position + new Vector3(-smoothTime, 0, 0) * Time.deltaTime;
                animationTarget.Play("run");
                animationTarget.GetComponent<Animation>()["run"].wrapMode = WrapMode.Loop;
                animationTarget.GetComponent<Animation>()["run"].speed = 1;

            }
            else if (oneWayRight == true)
            {
                transform.position = transform.position + new Vector3(0, 0, 0) * Time.deltaTime;
                transform.position = transform.position + new Vector3(smoothTime, 0, 0) * Time.deltaTime;
                animationTarget.Play("run");
                animationTarget.GetComponent<Animation>()["run"].wrapMode = WrapMode.Loop;
                // A clip speed of -1 plays run backwards while the enemy moves right.
                animationTarget.GetComponent<Animation>()["run"].speed = -1;
            }

            else if (oneWayStop == true)
                transform.position = transform.position + new Vector3(0, 0, 0) * Time.deltaTime;
            
            else if (flightPath == true)
            {
                // alpha sweeps smoothly between 1 and 0. At Time.time 0 it is 1, placing the enemy
                // on targetA. With speed 0.1 it reaches 0, on targetB, at 5 seconds, and returns
                // to targetA at 10 seconds.
                float alpha = Mathf.Cos(Time.time * speed * 2 * Mathf.PI) * 0.5f + 0.5f;
                transform.position = (targetA.transform.position * alpha) + (targetB.transform.position * (1 - alpha));
            }

        }

            
    }

    public void flyRight()
    {
        animationTarget.Play("Take 001");
        transform.eulerAngles = new Vector3(0, 270, 0);
    }

    public void flyLeft()
    {
        animationTarget.Play("Take 001");
        transform.eulerAngles = new Vector3(0, 90, 0);
    }


    /// <summary>
    /// For scorpions, the enemy first halts for 0.9 s and crossfades into run; other enemies switch
    /// at once. oneWayStop may remain set afterwards, but oneWayRight comes first in Update's
    /// chain.
    /// </summary>
    public IEnumerator walkRight()
    {
        if (scorpion == true)
        {
            oneWayRight = false;
            oneWayLeft = false;
            oneWayStop = true;
            yield return new WaitForSeconds(0.9f);
            animationTarget.CrossFade("run");
        }
        oneWayRight = true;
        oneWayLeft = false;
    }

    /// <summary>
    /// Mirror of walkRight, ending with oneWayLeft set and oneWayRight cleared.
    /// </summary>
    public IEnumerator walkLeft()
    {
        if (scorpion == true)
        {
            oneWayRight = false;
            oneWayLeft = false;
            oneWayStop = true;
            yield return new WaitForSeconds(0.9f);
            animationTarget.CrossFade("run");
        }
        oneWayLeft = true;
        oneWayRight = false;
    }

    /// <summary>
    /// Every hit plays the sound and subtracts damage. The enemy dies once health drops below 1;
    /// with health 3 and damage 1, health goes 2, 1, 0, so the third hit kills. The death sequence
    /// sets shot, removes the trigger object, waits 0.1 s, plays the shrink tween and spawns
    /// flatPoof. After 0.5 s more it spawns particlePoof, awards points and destroys the enemy.
    /// </summary>
    public IEnumerator snowball(int damage)
    {
        scoreKeeper someScript = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        baddieHitSound.Play();
        health -= damage;

        if (health < 1)
        {
            shot = true;
            Destroy(baddieTrigger);
            yield return new WaitForSeconds(0.1f);
            iTweenEvent.GetEvent(self, "shrink").Play();
            Instantiate(flatPoof, transform.position, Quaternion.identity);
            yield return new WaitForSeconds(0.5f);
            Instantiate(particlePoof, transform.position, Quaternion.identity);
            someScript.baddiePointBoss();
            Destroy(gameObject);

        }
    }

    /// <summary>
    /// Same damage rule as snowball, but with no shrink tween. After 0.1 s it spawns PartBurned,
    /// flatPoof and particlePoof together, then awards points and destroys the enemy.
    /// </summary>
    public IEnumerator fireBreath(int damage)
    {
        scoreKeeper someScript = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        baddieHitSound.Play();
        health -= damage;

        if (health < 1)
        {
            shot = true;
            Destroy(baddieTrigger);
            yield return new WaitForSeconds(0.1f);
            Instantiate(PartBurned, transform.position, Quaternion.identity);
            Instantiate(flatPoof, transform.position, Quaternion.identity);
            Instantiate(particlePoof, transform.position, Quaternion.identity);
            someScript.baddiePointBoss();
            Destroy(gameObject);

        }
    }

    /// <summary>
    /// Shrinks the enemy and removes it one second later, without changing health, shot or score.
    /// </summary>
    public IEnumerator OnDeath()
    {
        iTweenEvent.GetEvent(self, "shrink").Play();
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
}
