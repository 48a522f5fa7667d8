/*
 * Drives a side-view character's animation and facing from its CharacterController velocity each
 * frame, and runs two timed coroutines: one holds an attack flag for 0.8 s, the other flashes the
 * mesh translucent for 1 s while blocking further damage. Update reads the attackanim flag that
 * attack sets, so the attack clip is layered over walk or idle only while that window is open. The
 * shooter object is switched on and off together with this component and is turned to match the
 * facing direction.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class DragonSuitAnim : MonoBehaviour
{
    public bool takeDamage;
    public int hor;
    public GameObject charMesh;
    public bool inwater;
    public Animation animationTarget;
    public float maxForwardSpeed = 6f;
    public float maxBackwardSpeed = 3f;
    public float maxSidestepSpeed = 4f;
    private int minUpwardSpeed = 2;
    /// <summary>
    /// 0 means facing right and 1 means left; Update sets it and uses it to pick idle or idleleft.
    /// </summary>
    public int facing;
    public CharacterController character;
    private Transform thisTransform;
    private bool jumping;
    public bool attackanim;
    public GameObject shooter;
    public bool suit;

    public virtual void Start()
    {
        this.thisTransform = transform;
        // Every clip loops by default, and only attack is set to play once so it can be layered on
        // top and end by itself.
        this.animationTarget.wrapMode = WrapMode.Loop;
        this.animationTarget["attack"].wrapMode = WrapMode.Once;
        if(this.suit)
        {
            this.animationTarget["attack"].speed = 1f;
            this.animationTarget["idle"].speed = 1f;
            this.animationTarget["idleleft"].speed = 1f;
            this.animationTarget["walk"].speed = 1f;
        }
    }

    public virtual void OnEnable()
    {
        this.shooter.gameObject.SetActiveRecursively(true);
    }

    public virtual void OnDisable()
    {
        this.shooter.gameObject.SetActiveRecursively(false);
    }

    public virtual IEnumerator attack()
    {
        // The flag check stops a second call from restarting the 0.8 s window while one is still
        // running.
        if (this.attackanim == false)
        {
            this.attackanim = true;
            yield return new WaitForSeconds(0.8f);
            this.attackanim = false;
        }
    }

    public virtual void waterSpeed(int waterSpeed)
    {
        this.inwater = true;
    }

    public virtual void fallSpeed()
    {
        this.inwater = false;
    }

    public virtual void Update()
    {
        // The ±0.2 dead zone keeps the last facing when horizontal speed is small: at x = 0.1
        // neither branch runs, and facing and the shooter rotation stay as they were.
        if (character.velocity.x > 0.2f)
        {
            iTweenEvent.GetEvent(this.gameObject, "turnRight").Play();
            this.shooter.gameObject.transform.eulerAngles = new Vector3(0, 0, 0);
            this.facing = 0;
        }

        if (character.velocity.x < -0.2f)
        {
            iTweenEvent.GetEvent(this.gameObject, "turnLeft").Play();
            this.shooter.gameObject.transform.eulerAngles = new Vector3(0, 180, 0);
            this.facing = 1;
        }

        // Speed ignores y, so falling straight down counts as standing still: velocity (0, -5, 0)
        // gives 0 and an idle clip, while (0.1, -5, 0) gives 0.1 and the walk clip.
        var velocity = character.velocity;
        var flatVelocity = velocity;
        flatVelocity.y = 0;
        float forwardSpeed = flatVelocity.magnitude;

        if (forwardSpeed > 0)
        {
            this.animationTarget.CrossFade("walk");
        }
        else if (facing == 0)
        {
            this.animationTarget.CrossFade("idle");
        }
        else if (facing == 1)
        {
            this.animationTarget.CrossFade("idleleft");
        }

        // The attack clip is blended on every frame while attackanim is set.
        if (this.attackanim)
        {
            this.animationTarget.Blend("attack");
        }

        if (this.attackanim == false)
        {
            this.animationTarget.Stop("attack");
        }
    }

    //Deals with incoming damage
    public virtual IEnumerator ApplyDamage()
    {
        // takeDamage doubles as the invulnerability gate: it is cleared for the 1 s flash, so
        // calls made during that time do nothing.
        if (takeDamage)
        {
            Color MyColor = charMesh.transform.GetComponent<Renderer>().material.color;
            MyColor.a = 0.3f;
            charMesh.transform.GetComponent<Renderer>().material.color = MyColor;
            this.takeDamage = false;
            yield return new WaitForSeconds(1);
            takeDamage = true;
            // Restores full opacity after the flash.
            Color MyColor1 = charMesh.transform.GetComponent<Renderer>().material.color;
            MyColor1.a = 1;
            charMesh.transform.GetComponent<Renderer>().material.color = MyColor1;
        }
    }

    public virtual void Main()
    {
    }
}
