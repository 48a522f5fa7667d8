/*
 * Switches this object's Light between dimIntensity and the intensity read at Start; turnOn before
 * Start sets it to 0.
 */
using UnityEngine;

public class lightDimmer : MonoBehaviour
{
	public float dimIntensity = 0.2f;
	private float intensity;

	public void Start(){
		intensity = GetComponent<Light>().intensity;
	}

	public void turnOff(){
		GetComponent<Light>().intensity = dimIntensity;
	}

	public void turnOn(){
		GetComponent<Light>().intensity = intensity;
	}
}
