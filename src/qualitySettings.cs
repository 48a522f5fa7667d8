/*
 * applySettings reads saved options from PlayerPrefs and applies them. fullS 0 turns full screen
 * on and 1 turns it off. depth calls handlers with empty bodies. The shadows and AA pair chooses
 * one of four quality levels. The shadow and antialiasing toggles further down set the light and
 * antialiasing directly, and applySettings doesn't call them.
 */
using System;
using UnityEngine;

[Serializable]
public class qualitySettings : MonoBehaviour
{
    public GameObject cam;
    public int fullS;
    public int depth;
    public int shadows;
    public int AA;
    public int setX;
    public int setY;
    public bool isFullScreen;
    public qualitySettings()
    {
        setX = 500;
        setY = 500;
        isFullScreen = true;
    }
    public void Awake()
    {
        Debug.Log("QUALITY is doing somethinggggggggggggggggggggggggggggggg");
    }
    public void applySettings()
    {
        // Missing keys read as 0, so no saved values mean full screen and quality level 0.
        fullS = PlayerPrefs.GetInt("fullS");
        depth = PlayerPrefs.GetInt("depth");
        shadows = PlayerPrefs.GetInt("shadows");
        AA = PlayerPrefs.GetInt("AA");
        setX = PlayerPrefs.GetInt("setX");
        setY = PlayerPrefs.GetInt("setY");
        if (fullS == 0)
            fullSOn();
        if (fullS == 1)
            fullSOff();
        if (depth == 1)
            dofOn();
        if (depth == 0)
            dofOff();
        // Both off gives level 0, both on 1, antialiasing only 2 and shadows only 3. Values other
        // than 0 and 1 leave the level unchanged.
        if (shadows == 0 & AA == 0)
            QualitySettings.SetQualityLevel(0, true);
        if (shadows == 1 & AA == 1)
            QualitySettings.SetQualityLevel(1, true);
        if (shadows == 1 & AA == 0)
            QualitySettings.SetQualityLevel(3, true);
        if (shadows == 0 & AA == 1)
            QualitySettings.SetQualityLevel(2, true);
    }
    public void fullSOn()
    {
        isFullScreen = true;
        Screen.fullScreen = true;
    }
    public void fullSOff()
    {
        isFullScreen = false;
        Screen.fullScreen = false;
    }
    public void dofOn()
    {
    }
    public void dofOff()
    {
    }
    public void shadowsOn()
    {
        // Needs a Light on this same GameObject.
        GetComponent<Light>().shadows = LightShadows.Hard;
    }
    public void shadowsOff()
    {
        GetComponent<Light>().shadows = LightShadows.None;
    }
    public void AAOn()
    {
        // 8 samples here; 0 disables antialiasing.
        QualitySettings.antiAliasing = 8;
    }
    public void AAOff()
    {
        QualitySettings.antiAliasing = 0;
    }
}
