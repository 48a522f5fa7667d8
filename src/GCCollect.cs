/*
 * A one-time collectible saved under the PlayerPrefs key "GC" plus its number. On start it reads
 * the saved flag and, if it is already taken, marks it uncollectable, tells its Present and tints
 * its button texture. On player contact it adds to the currency tracker, shows an alert and a
 * notification, saves the flag as 1 and destroys itself.
 */
using UnityEngine;


[System.Serializable]
public class GCCollect : MonoBehaviour
{
    public bool goldButton;
    public bool collectable;
    public int gotten;
    public int GCNumber;
    public string thisGC;
    public GameObject buttTexture;
    public GameObject currAlert;
    public GameObject currTracker;
    public present Present;
    public GameObject notification;
    public GameObject notTEXT;

    public virtual void Start()
    {
        this.thisGC = "GC" + this.GCNumber;
        currTracker = GameObject.Find("currecnyTracker");
        notification = GameObject.Find("ezGC_notification");
        notTEXT = GameObject.Find("gcText");
        // The current gotten value is the fallback, so when no key is saved the Inspector value
        // decides the state.
        this.gotten = PlayerPrefs.GetInt(this.thisGC, gotten);

        if (this.gotten == 1)
        {
            this.collectable = false;
            this.Present.isUsed();
            // Four read-modify-write passes on the material color leave it as (0, 0.5, 1, 0.5).
            var tempHue = this.buttTexture.gameObject.GetComponent<Renderer>().material.color;
            tempHue.r = 0;
            this.buttTexture.gameObject.GetComponent<Renderer>().material.color = tempHue;
            
            var tempColor = this.buttTexture.gameObject.GetComponent<Renderer>().material.color;
            tempColor.g = 0.5f;
            this.buttTexture.gameObject.GetComponent<Renderer>().material.color = tempColor;
            
            var tempHue1 = this.buttTexture.gameObject.GetComponent<Renderer>().material.color;
            tempHue1.b = 1;
            this.buttTexture.gameObject.GetComponent<Renderer>().material.color = tempHue1;
            
            var tempAlpha = this.buttTexture.gameObject.GetComponent<Renderer>().material.color;
            tempAlpha.a = 0.5f;
            this.buttTexture.gameObject.GetComponent<Renderer>().material.color = tempAlpha;
        }
        
            
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // The only place collectable is cleared is Start, from the saved flag, so an item
            // already taken never pays out again.
            if(goldButton && collectable)
            {
                var tracker = (CurrencyTracker)currTracker.GetComponent(typeof(CurrencyTracker));
                tracker.add1();
                Object.Instantiate(this.currAlert, this.transform.position, this.transform.rotation);
                ((TextMesh)notTEXT.GetComponent(typeof (TextMesh))).text = "Found \n Adventure Card ";
                notify();
                this.gotten = 1;
                // Saving before Destroy keeps the item gone on the next load.
                PlayerPrefs.SetInt(this.thisGC, this.gotten);
                Destroy(this.gameObject);
            }
        }
    }

    public virtual void notify()
    {
        // Both tweens are started in the same frame, so what shows on screen depends on the delays
        // set in each event.
        iTweenEvent.GetEvent(notification, "in").Play();
        iTweenEvent.GetEvent(notification, "out").Play();
    }

    public virtual void Main()
    {
    }
}
