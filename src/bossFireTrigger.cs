using UnityEngine;

/// <summary>
/// Damages mini bosses with whatever snowball damage handler they have.
/// </summary>
public class bossFireTrigger : MonoBehaviour 
{
	
	
	public int damage;
	
	
	// Use this for initialization
	public bossFireTrigger ()
	{
		damage = 3;
	}
	
	//use this for trigger actions
	
	
	public void OnTriggerEnter(Collider other){
		
		if(other.gameObject.CompareTag ("miniBoss"))
		{
			
			// Objects without a snowball receiver are ignored instead of raising an error.
			other.gameObject.SendMessage("snowball", damage, SendMessageOptions.DontRequireReceiver);
			
		}
		
	}
	
	
	
	
	
}
