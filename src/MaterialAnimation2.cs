/*
 * Scrolls a texture on this object's material every frame along U, V or both at scrollSpeed; with
 * neither flag set it does nothing.
 */
using UnityEngine;

[System.Serializable]
public class MaterialAnimation2 : MonoBehaviour
{
    public float scrollSpeed =.5f;
    public bool u = false;
    public bool v = false;
    public string tex = "_MainTex";
   
    public void Update () {
        // The offset wraps, e.g. at Time.time 3.4 s and speed 0.5, 1.7 % 1 gives 0.7; a negative
        // speed gives a negative remainder such as -0.7.
        float offset =  Time.time*(scrollSpeed) % 1;
        if(u && v){
        GetComponent<Renderer>().material.SetTextureOffset (tex, new Vector2(offset,offset));}
        else if( u){
        GetComponent<Renderer>().material.SetTextureOffset (tex, new Vector2(offset,0));}
        else if(v){
        GetComponent<Renderer>().material.SetTextureOffset (tex, new Vector2(0,offset));}
    }
}
