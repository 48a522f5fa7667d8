using UnityEngine;

//image dynamically based on native resolution.

[System.Serializable]
public class Retina_Exchange : MonoBehaviour{
public Texture retTexture;
public void Start () {
  // Compares pixel width only; later resolution changes are ignored.
  if(Screen.width > 1200){
  //1200 is ipad res. add or subtract for your aspect ratio and deliver it
  //whatevers your cut off point is
  gameObject.GetComponent<Renderer>().material.mainTexture = retTexture;
  }
}
}
