/*
 * Sends bossDeath to whatever enters its trigger and to that object's children, ignoring objects
 * with no handler, then spawns boomPoof at the ball's position.
 */
using UnityEngine;

[System.Serializable]
public class ballOfDeath : MonoBehaviour
{
    public int damage = 1;
    public GameObject particlePoof;
    public GameObject baddieBlastPoof;
    public GameObject boomPoof;
  
    public void OnTriggerEnter(Collider other)
    {
        other.gameObject.BroadcastMessage("bossDeath", SendMessageOptions.DontRequireReceiver);
        Instantiate(boomPoof, transform.position, Quaternion.identity);
        
    }
}
