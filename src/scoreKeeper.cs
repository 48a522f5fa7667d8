using System;
using System.Collections;
using UnityEngine;

// Sits on the player "dude": counts points and pickups, shows the faces and saves the level's results.
[Serializable]
public class scoreKeeper : MonoBehaviour
{
    public int score;
    public TextMesh scoreGUI;
    // Points for each baddie or boss killed.
    public int baddiePoints = 100;
    // Paper clips found this level, and those of them new to this player.
    public int clips;
    public int newClips;
    public int crystals;
    public int hearts;
    public int vhearts;
    public int freeGuys;
    // Set by PlatformController during a cinematic; the player takes no damage then.
    public bool inCin;
    public GameObject normalFace;
    public GameObject winkFace;
    public GameObject omgFace;
    public GameObject jumpFace;

    public virtual void tenPoints()
    {
        score += 10;
        if (scoreGUI) scoreGUI.text = string.Empty + score;
    }

    public virtual void baddiePointBoss()
    {
        score += baddiePoints;
        if (scoreGUI) scoreGUI.text = string.Empty + score;
    }

    // triggerpresent's messages.
    public virtual void Present()
    {
        clips++;
        newClips++;
    }

    public virtual void PresentGotten()
    {
        clips++;
    }

    public virtual void Candy()
    {
        crystals++;
    }

    public virtual void heart()
    {
        hearts++;
    }

    public virtual void vheart()
    {
        vhearts++;
    }

    public virtual void freeGuy()
    {
        freeGuys++;
    }

    // Bosses broadcast this to the player; buggyHit sends 3.
    public virtual void ApplyDamage(int damage)
    {
        if (!inCin)
        {
            crystals = Mathf.Max(crystals - damage, 0);
            PlatformController platformScript = (PlatformController) GetComponent(typeof(PlatformController));
            StartCoroutine(platformScript.hurtHop());
        }
    }

    public virtual IEnumerator wink()
    {
        return showFace(winkFace);
    }

    public virtual IEnumerator omg()
    {
        return showFace(omgFace);
    }

    public virtual IEnumerator jump()
    {
        return showFace(jumpFace);
    }

    // The face shows in place of the normal face for half a second, as long as levelComplete's wink.
    private IEnumerator showFace(GameObject face)
    {
        normalFace.SetActive(false);
        face.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        face.SetActive(false);
        normalFace.SetActive(true);
    }

    // Called by bossDoor's closing door. Scores and level clips keep the best so far; the new clips
    // add to the slot's total.
    public virtual void endLevel()
    {
        string player = PlayerPrefs.GetString("player");
        string level = PlayerPrefs.GetString("gotoLevel");
        PlayerPrefs.SetInt(player + "pointscore" + level, Mathf.Max(score, PlayerPrefs.GetInt(player + "pointscore" + level)));
        PlayerPrefs.SetInt("pointscore" + level, Mathf.Max(score, PlayerPrefs.GetInt("pointscore" + level)));
        PlayerPrefs.SetInt(player + "clipsLevel" + level, Mathf.Max(clips, PlayerPrefs.GetInt(player + "clipsLevel" + level)));
        PlayerPrefs.SetInt(player + "totalClips", PlayerPrefs.GetInt(player + "totalClips") + newClips);
        PlayerPrefs.SetString(player + "justBeat", level);
        PlayerPrefs.SetInt("highestBeat", Mathf.Max(int.Parse(level), PlayerPrefs.GetInt("highestBeat")));
        StartCoroutine(toOverworld());
    }

    // Goes back to the overworld the way startScreenMenu.newStart does, once the end has played.
    private IEnumerator toOverworld()
    {
        yield return new WaitForSeconds(4);
        PlayerPrefs.SetInt("overworld", 1);
        PlayerPrefs.SetString("onLevelName", "Paperland Overworld");
        PlayerPrefs.SetString("gotoLevel", "000");
        Application.LoadLevel("levelLoad");
    }
}
