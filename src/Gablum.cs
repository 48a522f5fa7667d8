/*
 * Enemy controller whose boolean fields select a variant, such as flight path, dragon, snake or
 * shooter, and whose OnEnable sets up that variant's animation clips and repeating attacks. Damage
 * arrives through snowball or fireBreath, which lower health and, once it falls below 1, destroy
 * the trigger, spawn effect prefabs, call baddiePointBoss on the scoreKeeper of the object named
 * "dude" and destroy the enemy. mine removes it at once, optionally leaving an armed bomb.
 * OnDisable cancels the repeating calls that OnEnable started, so the object can be enabled and
 * disabled repeatedly.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class Gablum : MonoBehaviour
{
    public GameObject baddie;
    public bool follows;
    public bool bomb;
    public bool oneWayLeft;
    public bool oneWayRight;
    public bool flightPath;
    public bool boss;
    public bool mount;
    public int health = 1;
    public GameObject particlePoof;
    public GameObject armedBomb;
    public GameObject targetA;
    public GameObject targetB;
    public float speed = 0.1f;
    public bool canDie = true;
    public Rigidbody mover;
    public Animation animationTarget;
    public bool shot;
    public AudioSource baddieHitSound;
    public GameObject self;
    public GameObject flatPoof;
    public GameObject baddieTrigger;
    public GameObject PartBurned;
    public bool test;
    public bool ismine;
    public bool animates = true;
    public bool draccordion;
    public GameObject child;
    public projectileTurret shooter;
    public bool scissors;
    public bool yh;
    public bool GablumShort;
    public bool dragon;
    public bool babim;
    public bool canShoot = true;
    public bool snake;
    public bool justShoot;
    public float walkSpeed = 1f;
    public bool stopAnim;
    public GameObject target;
    private Transform thisTransform;
    private Vector2 velocity;
    public int smoothTime = 2;
    public float xOffset = 1f;
    public float yOffset = 1f;

    public virtual void Start()
    {
        if(!test)
        {
            // baddie starts inactive unless test is set, so its OnEnable setup runs only once
            // something activates it.
            this.baddie.gameObject.SetActiveRecursively(false);
        }
    }

    public virtual void OnEnable()
    {
        this.thisTransform = transform;
        // The object named "dude" is looked up again on every enable, and snowball and fireBreath
        // read its scoreKeeper.
        target = GameObject.Find("dude");

        if(this.flightPath | this.draccordion)
        {
            if(this.animates && this.flightPath)
            {
                this.animationTarget.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
                this.transform.eulerAngles = new Vector3(0, 270, 0);
            }
            if(this.animates && this.draccordion)
            {
                this.animationTarget.GetComponent<Animation>()["flyright"].wrapMode = WrapMode.Loop;
                this.animationTarget.GetComponent<Animation>()["flyleft"].wrapMode = WrapMode.Loop;
                this.animationTarget.GetComponent<Animation>()["turnright"].wrapMode = WrapMode.Once;
                this.animationTarget.GetComponent<Animation>()["turnleft"].wrapMode = WrapMode.Once;
                // Unity's Animation gives higher layers priority, so attack on layer 4 overrides
                // the turn clips on layer 3, which override the flight loops on layer 0.
                this.animationTarget["attack"].layer = 4;
                this.animationTarget.GetComponent<Animation>()["turnright"].layer = 3;
                this.animationTarget.GetComponent<Animation>()["turnleft"].layer = 3;
                this.animationTarget.Blend("flyright");
            }
        }

        if(this.scissors)
        {
            this.animationTarget.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
            this.animationTarget.Play("Take 001");
        }

        if(this.yh)
        {
            this.animationTarget.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
            this.animationTarget.Play("Take 001");
        }

        if(this.GablumShort)
        {
            this.animationTarget.GetComponent<Animation>()["shortloop"].wrapMode = WrapMode.Loop;
            this.animationTarget.GetComponent<Animation>()["shortloop"].speed = walkSpeed;
            this.animationTarget.Play("shortloop");
        }

        if(this.dragon)
        {
            if(this.canShoot)
            {
                // Two schedules with the same 6.667 s period give two shots per cycle, 3.3 s
                // apart: at 1.34, 4.64, 8.007 and 11.307 s, and so on.
                InvokeRepeating("dragonShoot", 1.34f, 6.667f);
                InvokeRepeating("dragonShoot", 4.64f, 6.667f);
            }
            this.animationTarget.GetComponent<Animation>()["flyloop"].wrapMode = WrapMode.Loop;
            this.animationTarget.Play("flyloop");
        }

        if(this.babim)
        {
            this.animationTarget.GetComponent<Animation>()["flyloop"].wrapMode = WrapMode.Loop;
            this.animationTarget.Play("flyloop");
        }

        if(this.snake)
        {
            // The snake blends its attack every 3 s, starting after 1 s, and attack sits on layer
            // 3 so it overrides the looping Take 001 while it plays.
            InvokeRepeating("snakeAttack", 1, 3);
            this.animationTarget.GetComponent<Animation>()["attack"].layer = 3;
            this.animationTarget.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
            this.animationTarget.Play("Take 001");
        }

        if(this.justShoot)
        {
            InvokeRepeating("dragonShoot", 1, 3);
        }
    }

    public virtual void stopAll()
    {
    }

    public virtual void OnDisable()
    {
        stopAll();
        if(this.dragon)
        {
            // CancelInvoke by name stops every schedule for that method, so both dragonShoot
            // schedules end here.
            this.CancelInvoke("dragonShoot");
        }
        if(this.snake)
        {
            this.CancelInvoke("snakeAttack");
        }
        if(this.justShoot)
        {
            this.CancelInvoke("dragonShoot");
        }
    }

    public virtual void dragonShoot()
    {
        shooter.shooting();
    }

    public virtual void snakeAttack()
    {
        this.animationTarget.Blend("attack");
    }

    public virtual IEnumerator attack()
    {
        this.animationTarget.Blend("attack");
        // The projectile is fired 1 s after the attack clip starts blending.
        yield return new WaitForSeconds(1);
        shooter.shooting();
    }

    public virtual IEnumerator snowball(int damage)
    {
        if(this.canDie)
        {
            var someScript = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
            this.baddieHitSound.Play();
            // With the default health of 1, one hit of damage 1 leaves 0 and kills, while a damage
            // of 0 never does.
            this.health -= damage;
            if(this.health < 1)
            {
                this.shot = true;
                if(this.stopAnim)
                {
                    this.animationTarget.GetComponent<Animation>().Stop();
                }
                Destroy(this.baddieTrigger);
                // A bomb variant drops its armed bomb at once and skips the shrink and poof
                // effects along with their 0.6 s of waits.
                if(this.bomb)
                {
                    Object.Instantiate(this.armedBomb, this.transform.position, Quaternion.identity);
                }
                if(this.bomb == false)
                {
                    yield return new WaitForSeconds(0.1f);
                    iTweenEvent.GetEvent(this.baddie, "shrink").Play();
                    Object.Instantiate(this.flatPoof, this.transform.position, Quaternion.identity);
                    yield return new WaitForSeconds(0.5f);
                    Object.Instantiate(this.particlePoof, this.transform.position, Quaternion.identity);
                }
                someScript.baddiePointBoss();
                Destroy(this.baddie);
            }
        }
    }

    /// <summary>
    /// Unlike snowball, this path does not check canDie, and it destroys this component's own
    /// GameObject rather than baddie.
    /// </summary>
    public virtual IEnumerator fireBreath(int damage)
    {
        var someScript = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
        this.baddieHitSound.Play();
        this.health -= damage;
        if(this.health < 1)
        {
            this.shot = true;
            Destroy(this.baddieTrigger);
            yield return new WaitForSeconds(0.1f);
            Object.Instantiate(this.flatPoof, this.transform.position, Quaternion.identity);
            Object.Instantiate(this.particlePoof, this.transform.position, Quaternion.identity);
            someScript.baddiePointBoss();
            Destroy(this.gameObject);
        }
    }

    public virtual IEnumerator OnDeath()
    {
        iTweenEvent.GetEvent(this.baddie, "shrink").Play();
        yield return new WaitForSeconds(1);
        Destroy(this.baddie);
    }

    /// <summary>
    /// Unlike the damage methods, mine awards no points and spawns no poof effects.
    /// </summary>
    public virtual void mine()
    {
        this.baddieHitSound.Play();
        this.shot = true;
        if(this.bomb)
        {
            Object.Instantiate(this.armedBomb, this.transform.position, Quaternion.identity);
        }
        Destroy(this.gameObject);
    }

    public virtual void Main()
    {
    }
}
