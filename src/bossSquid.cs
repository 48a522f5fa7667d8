/*
 * Sets up the animation layers and plays a fixed sequence: a looping idle, attack at 5 s, hit at 7
 * s and attack again at 9 s.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class bossSquid : MonoBehaviour 
{
	
		
	public Animation animationTarget;
	
	
	public bossSquid ()
	{
		
		
	}
	
	//use this for initialization
	public void Start () {
		
		animationTarget["idle"].wrapMode = WrapMode.Loop;
		    // Higher layers take priority in Unity's Animation component, so attack and hit (layer
		    // 2) override idle, and die (layer 3) overrides all.
		    animationTarget["idle"].layer = 1;
		    animationTarget["attack"].layer = 2;
		    animationTarget["hit"].layer = 2;
		    animationTarget["die"].layer = 3;
		    animationTarget["attack"].speed = 1;
		    
		   StartCoroutine(test());
	}
	
	
	public IEnumerator test (){
		animationTarget.Play ("idle");
		
		yield return new WaitForSeconds(5);
		
		animationTarget.CrossFade("attack");
		
		yield return new WaitForSeconds(2);
		
		animationTarget.CrossFade("hit");
		
		yield return new WaitForSeconds(2);
		
		animationTarget.CrossFade("attack");
	}
		
	
}
