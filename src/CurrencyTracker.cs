/*
 * Keeps a coin balance in the PlayerPrefs key "currency" and shows it on a TextMesh. Every add and
 * spend method rereads the stored value, changes it, updates the text and writes it back. The
 * field is therefore only a working copy and picks up changes saved elsewhere.
 */
using UnityEngine;

[System.Serializable]
public class CurrencyTracker : MonoBehaviour
{
    public int currency;
    public TextMesh currencyGUI;
    public int currLocal;
    public int currCloud;
    
    public void  Start (){
		 
	// PlayerPrefs.GetInt returns 0 when the key has never been saved, so a new player starts at 0.
	currency = PlayerPrefs.GetInt ("currency");
	currencyGUI.text = "" + currency;
	
	
    }
    public void OnDestroy (){
	
    }
    
    public void add1 (){
	    currency = PlayerPrefs.GetInt ("currency");
		currency  +=1;
	currencyGUI.text = "" + currency;
// The value is written on every call, but nothing here calls PlayerPrefs.Save, so Unity stores it
// to disk on a normal quit.
PlayerPrefs.SetInt ("currency", (currency));
    }
        public void add2 (){
	currency = PlayerPrefs.GetInt ("currency");
	currency  += 2;
	currencyGUI.text = "" + currency;
	PlayerPrefs.SetInt ("currency", (currency));
    }
        public void add5 (){
	
	    currency = PlayerPrefs.GetInt ("currency");
		currency  +=5;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
    }
	        public void add10 (){
	
	    currency = PlayerPrefs.GetInt ("currency");
		currency  +=10;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
    }
	    public void add20 (){
	
	    currency = PlayerPrefs.GetInt ("currency");
		currency  +=20;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
    }
	        public void add100 (){
	
	    currency = PlayerPrefs.GetInt ("currency");
		currency  +=100;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));

    }

    //spend currency
    public void spend1 (){
	    currency = PlayerPrefs.GetInt ("currency");
		// A spend larger than the balance changes nothing, not even the display. With 4 coins,
		// spend5 does nothing, while spend3 leaves 1.
		if(currency >= 1){
		currency  -=1;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
		}
    }
	    public void spend3 ()
	{
		currency = PlayerPrefs.GetInt ("currency");
		if(currency >= 3){
		currency  -=3;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
		}
    }
	    public void spend5 ()
	{
		currency = PlayerPrefs.GetInt ("currency");
		if(currency >= 5){
		currency  -=5;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
		}
    }
	
		    public void spend10 ()
	{
		currency = PlayerPrefs.GetInt ("currency");
		if(currency >= 10){
		currency  -=10;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
		}
    }
	    public void spend20 ()
	{
		currency = PlayerPrefs.GetInt ("currency");
		if(currency >= 20){
		currency  -=20;
	currencyGUI.text = "" + currency;
PlayerPrefs.SetInt ("currency", (currency));
		}
    }
}
