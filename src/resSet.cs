/*
 * In Awake, stores oniPad 1 in PlayerPrefs when the screen's width-to-height ratio rounds to 1.33,
 * and 0 otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class resSet : MonoBehaviour
{
    public float moveLandscape16x9;
    public float moveLandscape3x2;
    public float moveLandscape4x3;
    public float movePortrait16x9;
    public float movePortrait3x2;
    public float movePortrait4x3;
    public float width;
    public float height;
    public float ratioMath;
    public string ratio;
    public int oniPad;
    public void Awake()
    {
        Debug.Log("Somethign is being resset");
        width = Screen.width;
        height = Screen.height;
        ratioMath = width / height;
        // The two-decimal text decides the match: 1024 by 768 gives 1.33 and matches, while 768 by
        // 1024 gives 0.75 and doesn't.
        ratio = ratioMath.ToString("f2");
        if (ratio == "1.33")
        {
            PlayerPrefs.SetInt("oniPad", 1);
            Debug.Log("Is ipad!!!!!!!!!");
        }
        // Exactly one of the two branches runs, so the key is rewritten every start.
        if (ratio != "1.33")
        {
            PlayerPrefs.SetInt("oniPad", 0);
            Debug.Log("not ipad!!!!!!!!!");
        }
    }
    public void Update()
    {
    }
}
