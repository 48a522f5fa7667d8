/*
 * Shows and hides an overlay by playing named iTweenEvent tweens on its own GameObject. Each
 * fade-out style method turns the renderer on before its tween starts, and each paired coroutine
 * plays its tween and then turns the renderer off after a fixed wait of 2 s, or 0.4 s for menuOut.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class FadeLogic : MonoBehaviour
{
    public virtual void Start()
    {
    }

    public virtual void quickFadeOut()
    {
        this.GetComponent<Renderer>().enabled = true;
        iTweenEvent.GetEvent(this.gameObject, "quickFadeOut").Play();
    }

    public virtual IEnumerator quickFadeIn()
    {
        iTweenEvent.GetEvent(this.gameObject, "quickFadeIn").Play();
        // The renderer is switched off after this fixed wait regardless of how long the tween
        // itself runs.
        yield return new WaitForSeconds(2);
        this.GetComponent<Renderer>().enabled = false;
    }

    public virtual void menuHalfFade()
    {
        this.GetComponent<Renderer>().enabled = true;
        iTweenEvent.GetEvent(this.gameObject, "menuHalfFade").Play();
    }

    public virtual IEnumerator menuOut()
    {
        iTweenEvent.GetEvent(this.gameObject, "menuOut").Play();
        yield return new WaitForSeconds(0.4f);
        this.GetComponent<Renderer>().enabled = false;
    }

    public virtual void fadeOut()
    {
        this.GetComponent<Renderer>().enabled = true;
        iTweenEvent.GetEvent(this.gameObject, "fadeOut").Play();
    }

    public virtual IEnumerator fadeIn()
    {
        iTweenEvent.GetEvent(this.gameObject, "fadeIn").Play();
        yield return new WaitForSeconds(2);
        this.GetComponent<Renderer>().enabled = false;
    }

    public virtual void Main()
    {
    }
}
