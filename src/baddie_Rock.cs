/*
 * Controls a rock enemy that emerges when triggered. triggered plays a timed sequence of sound,
 * particles, tweens on the baddie object, animations, a camera shake and a boom. snowball counts
 * damage down and runs the death sequence. Start must run before either, since it finds the "dude"
 * and "cam2" objects they use. Removal targets the baddie object, which need not be the one
 * holding this script.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class baddie_Rock : MonoBehaviour
{
    public GameObject baddie;
    public int health = 1;
    public GameObject particlePoof;

    public float speed = 0.1f;
    public bool canDie = true;
    public Animation animationTarget;
    public bool shot = false;

    public GameObject flatPoof;
    public GameObject baddieTrigger;
    public AudioSource crumbleSound;
    public projectileTurret shooter;
    public bool canShoot = true;
    public bool stopAnim;
    public ParticleSystem poofs;
    public GameObject cameraObject;

    public GameObject target;
    private Transform thisTransform;
    private Vector2 velocity;
   
    // Use this for initialization
    public void Start()
    {
        thisTransform = transform;
        target = GameObject.Find("dude");
        cameraObject = GameObject.Find("cam2");
            
    }

    /// <summary>
    /// Steps are spaced 1, 0.3, 0.3, 0.4 and 0.25 s apart, so the boom sounds 2.25 s after the
    /// sequence starts. idleOpen is set to loop before open plays, so it keeps cycling once
    /// switched to.
    /// </summary>
    public IEnumerator triggered()
    {

        crumbleSound.Play();
        poofs.Play();
        iTweenEvent.GetEvent(baddie, "up").Play();
        yield return new WaitForSeconds(1);
        animationTarget.GetComponent<Animation>()["idleOpen"].wrapMode = WrapMode.Loop;
        poofs.Stop();
        animationTarget.Play("open");
        yield return new WaitForSeconds(0.3f);
        animationTarget.Play("idleOpen");
        yield return new WaitForSeconds(0.3f);
        iTweenEvent.GetEvent(baddie, "attack").Play();
        yield return new WaitForSeconds(0.4f);
        cameraWithYoffset camScript = (cameraWithYoffset)cameraObject.GetComponent(typeof(cameraWithYoffset));
        camScript.shake();
        yield return new WaitForSeconds(0.25f);
        GameObject boomSound = GameObject.Find("boomLow");
        boomSound.GetComponent<AudioSource>().Play();

    }

    public IEnumerator snowball(int damage)
    {
        // While canDie is false, a hit does nothing at all, not even the sound.
        if (canDie)
        {
            scoreKeeper someScript = (scoreKeeper)target.GetComponent(typeof(scoreKeeper));
            GameObject crinklesound = GameObject.Find("crinklePop");
            crinklesound.GetComponent<AudioSource>().Play();
            health -= damage;

            // Dies when health drops below 1; with the default health of 1, any hit of 1 or more
            // kills.
            if (health < 1)
            {
                shot = true;
                // With stopAnim set, all clips stop before the shrink tween starts.
                if (stopAnim == true)
                    animationTarget.GetComponent<Animation>().Stop();
                Destroy(baddieTrigger);
                yield return new WaitForSeconds(0.1f);
                iTweenEvent.GetEvent(baddie, "shrink").Play();
                Instantiate(flatPoof, transform.position, Quaternion.identity);
                yield return new WaitForSeconds(0.1f);
                Instantiate(particlePoof, transform.position, Quaternion.identity);
                someScript.baddiePointBoss();
                Destroy(baddie);

            }
        }
    }


    /// <summary>
    /// Shrinks the baddie object and destroys it one second later, without scoring.
    /// </summary>
    public IEnumerator OnDeath()
    {
        iTweenEvent.GetEvent(baddie, "shrink").Play();
        yield return new WaitForSeconds(1);
        Destroy(baddie);
    }
}
