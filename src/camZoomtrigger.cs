/*
 * Zooms the cam2 camera out by zoomOutInt, 50 by default, while the player is inside this trigger
 * and zooms it back in on exit. cam2 is looked up again on each event.
 */
using UnityEngine;

public class camZoomtrigger : MonoBehaviour 
{
	
		public GameObject cam;
		
		public int zoomOutInt;
		
	
	public camZoomtrigger ()
	{
		zoomOutInt = 50;
	}
	
	public void OnTriggerEnter(Collider other){
		
		//check if the object is tagged "Player"
		if(other.gameObject.CompareTag ("Player"))
		{
			
			cam = GameObject.Find("cam2");
			
			cameraWithYoffset swapCam;
					swapCam = cam.GetComponent<cameraWithYoffset>();
					swapCam.ZoomOut(zoomOutInt);
			
		}
		
	}
	
	public void OnTriggerExit(Collider other){
		
		//check if the object is tagged "Player"
		if(other.gameObject.CompareTag ("Player"))
		{
			
			cam = GameObject.Find("cam2");
					cameraWithYoffset swapCam;
					swapCam = cam.GetComponent<cameraWithYoffset>();
					swapCam.ZoomIn();
			
		}
		
	}
	
	
}
