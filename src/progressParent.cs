/*
 * Fills one level-select entry from PlayerPrefs keys built from the player name that Start reads,
 * so Start must run before loadCrap. The total clip count decides the branch. With too few clips,
 * the entry shows the locked text and alternate bar and hides the button and clip art. Otherwise
 * it shows the level's clip art and either the high score or Incomplete. A collected button also
 * gets its texture.
 */
using System;
using UnityEngine;

[Serializable]
public class progressParent : MonoBehaviour
{
    public string gotoLevel;
    public string levelName;
    public GameObject levelText;
    public GameObject totalClipsGUI;
    public bool buttonDown;
    public TextMesh keysGUI;
    public TextMesh scoreGUI;
    public TextMesh clipsNeededGUI;
    public TextMesh highScoreGUI;
    public int paperClips;
    public int totalPaperClips;
    public int paperClipsRequired;
    public int stageHigh;
    public string level;
    public GameObject barArt;
    public GameObject paperClipsArt;
    public Texture lockedArt;
    public Texture paperclips0;
    public Texture paperclips01;
    public Texture paperclips02;
    public Texture paperclips03;
    public Texture buttonTexture;
    public Texture AltBar;
    public string thisButton;
    public int gotButton;
    public GameObject button;
    public string player;
    public void Start()
    {
        player = PlayerPrefs.GetString("player");
        loadCrap();
    }
    public void loadCrap()
    {
        level = gotoLevel;
        totalPaperClips = PlayerPrefs.GetInt(player + "totalClips");
        paperClips = PlayerPrefs.GetInt(player + "clipsLevel" + level);
        // When no score key exists, the value already set in the inspector is kept.
        stageHigh = PlayerPrefs.GetInt(player + "pointscore" + level, stageHigh);
        ((TextMesh) levelText.GetComponent(typeof(TextMesh))).text = levelName;
        // Only one of the two branches runs. With 5 total clips and 8 required, the entry is
        // locked and keeps the level name only until this text replaces it.
        if (totalPaperClips < paperClipsRequired)
        {
            ((TextMesh) levelText.GetComponent(typeof(TextMesh))).text = "Locked \n Requires " + paperClipsRequired + " Paperclips";
            barArt.gameObject.GetComponent<Renderer>().material.mainTexture = AltBar;
            button.gameObject.SetActive(false);
            paperClipsArt.gameObject.SetActive(false);
        }
        if (totalPaperClips >= paperClipsRequired)
        {
            showClips();
            // A positive score counts as completed; the button key is player + BN + level, and
            // only 1 swaps the texture.
            if (stageHigh > 0)
            {
                highScoreGUI.text = "High Score - " + stageHigh;
                thisButton = "BN" + level;
                gotButton = PlayerPrefs.GetInt(player + thisButton);
                if (gotButton == 1)
                    button.gameObject.GetComponent<Renderer>().material.mainTexture = buttonTexture;
            }
            if (stageHigh <= 0)
                highScoreGUI.text = "Incomplete";
        }
    }
    /// <summary>
    /// Picks art for clips 0, 1 and 2, and for 3 or more; a negative count leaves the texture
    /// unchanged.
    /// </summary>
    public void showClips()
    {
        if (paperClips == 0)
            paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips0;
        if (paperClips == 1)
            paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips01;
        if (paperClips == 2)
            paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips02;
        if (paperClips >= 3)
            paperClipsArt.gameObject.GetComponent<Renderer>().material.mainTexture = paperclips03;
    }
}
