/*
 * Downloads a promo link, an enabled flag and an image, then shows a promo panel that pauses the
 * game when all of them allow it. Start requests the flag, waits for the link and then the flag,
 * and then starts loadImage. loadImage freezes time, pauses the music and shows the sprite. close
 * and OpenURL undo that pause, and OpenURL also opens the downloaded link.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


[System.Serializable]
public class crossPromo : MonoBehaviour
{
    public GameObject setUpHolder;
    public string url = "https://promo.example/crosspromo/game/game.txt";
    public string enabledURL = "https://promo.example/crosspromo/game/game_enabled.txt";
    public string iurl = "https://promo.example/crosspromo/game/game.png";
    public WWW enabledGUI;
    public Image mainImage;
    public WWW guiwww;
    public WWW enabledLink;
    public bool supportAds;
    public GameObject adObject;
    public AudioSource Music;
    public bool CrossEnabled;

    public virtual IEnumerator Start()
    {
        enabledGUI = new WWW(enabledURL);
        if (supportAds)
            adObject = GameObject.Find("Chartboost");
        guiwww = new WWW(url);
        yield return guiwww;
        Debug.Log(guiwww.text);
        yield return enabledGUI;
        StartCoroutine(loadImage());
    }

    public virtual IEnumerator loadImage()
    {
        WWW imageURLWWW = new WWW(iurl);
        yield return imageURLWWW;
        // Each read of texture makes a new one, so it is read once.
        Texture2D image = imageURLWWW.texture;
        // The non-short-circuit & evaluates every operand, and the panel shows only if the image
        // exists, CrossEnabled is set and the flag text is exactly "true".
        if (image != null & CrossEnabled & enabledGUI.text == "true")
        {
            Time.timeScale = 0;
            Music.Pause();
            setUpHolder.SetActive(true);
            // The sprite is cut from the texture's lower-left 800 by 600 region.
            Sprite sprite = Sprite.Create(image, new Rect(0, 0, 800, 600), Vector2.zero);
            mainImage.sprite = sprite;
        }
    }

    public virtual void Main()
    {
    }

    public virtual void close()
    {
        Time.timeScale = 1;
        Music.Play();
        setUpHolder.SetActive(false);
    }

    public virtual void OpenURL()
    {
        Time.timeScale = 1;
        Music.Play();
        Application.OpenURL(guiwww.text);
        setUpHolder.SetActive(false);
    }

    public virtual void CM()
    {
        Application.OpenURL("http://studio.example/other-games/");
    }

    public virtual void moreApps()
    {
        if (adObject)
            adObject.SendMessage("showMoreApps");
    }
}
