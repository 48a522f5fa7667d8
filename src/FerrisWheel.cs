/*
 * Spins a wheel animation only while a Player-tagged collider is inside this object's trigger, and
 * stops it when the player leaves.
 */
using UnityEngine;


[System.Serializable]
public class FerrisWheel : MonoBehaviour
{
    public float rotationSpeed = 1.1f;
    public Animation Wheel;

    public virtual void Start()
    {
        Wheel.Stop();
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // Looping and speed are set again on each entry, so a rotationSpeed change in the
            // Inspector takes effect on the next entry.
            Wheel.GetComponent<Animation>()["Take 001"].wrapMode = WrapMode.Loop;
            Wheel.GetComponent<Animation>()["Take 001"].speed = rotationSpeed;
            Wheel.Play("Take 001");
        }
    }

    public virtual void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            Wheel.Stop("Take 001");
        }
    }

    public virtual void Main()
    {
    }
}
