/*
 * Moves a player object among box triggers on the X axis and checks what the overworld components
 * show, store and load in response, using simulated input and stored preferences as well. Trigger
 * places a box at a given X on an otherwise shared line, and MoveTo changes only the player's X
 * before stepping once, so each move enters or leaves at most the triggers it crosses. Many
 * preference keys start with the player name stored under player, here p1, followed by a field
 * name and often a level number, as in p1pointscore105. Components are created inactive where
 * fields must be set before they first run.
 */
using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

public class OverworldTests : Scene
{
    /// <summary>
    /// The Player tag and CharacterController are what the triggers in these tests respond to.
    /// </summary>
    static GameObject Dude()
    {
        var dude = Obj("dude", tag: "Player");
        dude.AddComponent<CharacterController>();
        return dude;
    }

    /// <summary>
    /// A 2 by 2 by 20 box at X spans X-1 to X+1, so triggers 10 apart never overlap and a player at
    /// X 0 is outside all those at other places.
    /// </summary>
    static GameObject Trigger(string name, float x, bool active = true)
    {
        var o = Obj(name, active: active);
        o.transform.position = new Vector3(x, 0, 0);
        Box(o, new Vector3(2, 2, 20));
        return o;
    }

    /// <summary>
    /// Keeps Y and Z, so only movement along X enters or leaves a trigger; one step lets the enter
    /// or exit register.
    /// </summary>
    static void MoveTo(GameObject dude, float x)
    {
        dude.transform.position = new Vector3(x, dude.transform.position.y, dude.transform.position.z);
        Engine.Step(0.02f);
    }

    [Fact]
    public void WorldMenuShowsTotalsAndStepsWorldsWhilePaused()
    {
        PlayerPrefs.SetString("player", "p1");
        PlayerPrefs.SetInt("p1totalClips", 12);
        PlayerPrefs.SetInt("p1buttonTotal", 3);
        // The menu plays uiPop when moving right and uiPop2 when moving left.
        var up = Obj("uiPop").AddComponent<AudioSource>();
        var down = Obj("uiPop2").AddComponent<AudioSource>();
        var o = Obj("menu", active: false);
        var menu = o.AddComponent<OverworldMenu>();
        // The eight worlds in order: world1 to world6, then special, then mini games.
        var worlds = Enumerable.Range(1, 8).Select(i => Obj("world" + i)).ToArray();
        (menu.world1, menu.world2, menu.world3, menu.world4) = (worlds[0], worlds[1], worlds[2], worlds[3]);
        (menu.world5, menu.world6, menu.worldSpecial, menu.worldMiniGames) = (worlds[4], worlds[5], worlds[6], worlds[7]);
        menu.PaperClipsTotalGUI = Obj("clips").AddComponent<TextMesh>();
        menu.buttonTotalGUI = Obj("buttons").AddComponent<TextMesh>();
        menu.upButton = Obj("up");
        menu.upButton.AddComponent<buttonPressTween>();
        menu.downButton = Obj("down");
        menu.pauseCam = Obj("pauseCam");
        o.SetActive(true);
        // Gives the 1-based index of the only active world, or 0 when none or several are active,
        // so showing two at once fails the checks.
        int Shown() => worlds.Count(w => w.activeSelf) == 1 ? System.Array.FindIndex(worlds, w => w.activeSelf) + 1 : 0;

        // Input before pausing does not change worlds; this first step only fills the totals, with
        // clips shown as 12/50.
        Input.SetAxisRaw("Horizontal", 1);
        Engine.Step(0.02f);
        Assert.Equal(("12/50", "3"), (menu.PaperClipsTotalGUI.text, menu.buttonTotalGUI.text));
        Assert.Equal(1, Shown());
        // Worlds step only while paused. The axis is released for one step so that the next push
        // counts as a new press.
        o.SendMessage("pauseGame");
        Input.SetAxisRaw("Horizontal", 0);
        Engine.Step(0.02f);
        Input.SetAxisRaw("Horizontal", 1);
        // One push right moves to world 2, plays the up sound once and adds an iTween to the up
        // button.
        Run(0.1f);
        Assert.Equal(2, Shown());
        Assert.Equal(1, up.playCount);
        Assert.NotNull(menu.upButton.GetComponent<iTween>());
        Input.SetAxisRaw("Horizontal", 0);
        // DPadRight is pressed once and stays held, yet it moves only one world, to 3.
        InputManager.ActiveDevice.DPadRight.SetPressed(true);
        Engine.Step(0.02f);
        Assert.Equal(3, Shown());
        // DPadLeft and the axis at -1 in the same step each count, taking world 3 back to 1 and
        // playing the down sound twice in all.
        InputManager.ActiveDevice.DPadLeft.SetPressed(true);
        Input.SetAxisRaw("Horizontal", -1);
        Engine.Step(0.02f);
        Assert.Equal((1, 2), (Shown(), down.playCount));

        // StateDown from 1 wraps to 6 and StateUp from 6 wraps to 1, so wrapping spans worlds 1 to
        // 6.
        o.SendMessage("StateDown");
        Assert.Equal(6, Shown());
        o.SendMessage("StateUp");
        Assert.Equal(1, Shown());
        // remoteSet jumps straight to a world: from 5, StateUp gives 6, and 7 reaches the special
        // world outside the wrapping range.
        o.SendMessage("remoteSet", 5);
        o.SendMessage("StateUp");
        Assert.Equal(6, Shown());
        o.SendMessage("remoteSet", 7);
        Assert.Equal(7, Shown());
        // After resumeGame, StateUp no longer changes the world and the pause camera is hidden.
        o.SendMessage("resumeGame");
        o.SendMessage("StateUp");
        Assert.Equal(7, Shown());
        Assert.False(menu.pauseCam.activeSelf);
    }

    /// <summary>
    /// Builds a bonusEntrance for a level and a gold-button requirement. It sets bg 101, lighting
    /// 2, cutscene 1, bonus mode 1 and world 3, which entering an open door must store.
    /// </summary>
    static bonusEntrance Door(string level, int required, float x)
    {
        var o = Trigger("door" + level, x, active: false);
        var door = o.AddComponent<bonusEntrance>();
        (door.gotoLevel, door.levelName, door.buttonsRequired) = (level, "Level " + level, required);
        (door.bg, door.lighting, door.cutscene, door.setBonusMode, door.currentWorld) = (101, 2, 1, 1, 3);
        door.scoreGUI = Obj("score").AddComponent<TextMesh>();
        door.buttonsNeededGUI = Obj("needed").AddComponent<TextMesh>();
        (door.goldButton, door.lightsAll) = (Obj("gold"), Obj("lightsAll"));
        door.lockedDisable = new[] { Obj("lock") };
        door.lights = new[] { Obj("light", active: false) };
        door.enterButton = Obj("enter", active: false);
        o.SetActive(true);
        return door;
    }

    [Fact]
    public void LevelDoorShowsLockOrScoreAndLoadsWithY()
    {
        PlayerPrefs.SetString("player", "p1");
        PlayerPrefs.SetInt("p1buttonTotal", 3);
        // The player has 3 gold buttons and a 900 score on 105, so door 105, needing 3, opens and
        // door 106, needing 4, stays locked.
        PlayerPrefs.SetInt("p1pointscore105", 900);
        var bar = Obj("levelBar");
        bar.transform.position = new Vector3(1, 2, 3);
        Tween(bar, "moveOn");
        Tween(bar, "moveOff");
        var text = Obj("levelName").AddComponent<TextMesh>();
        var open = Door("105", 3, 10);
        var locked = Door("106", 4, 20);
        // Put back at the locked door: inside its trigger before the first frame.
        var dude = Dude();
        dude.transform.position = new Vector3(20, 0, 0);
        // This first step both sets up the doors and counts the player as inside door 106.
        Engine.Step(0.02f);
        // An open door shows its high score and hides the lock, gold button and lightsAll; the
        // locked one shows Locked, x4 and its gold button.
        Assert.Equal(("High Score \n900", ""), (open.scoreGUI.text, open.buttonsNeededGUI.text));
        Assert.False(open.goldButton.activeSelf || open.lockedDisable[0].activeSelf || open.lightsAll.activeSelf);
        Assert.Equal(("Locked", "x4"), (locked.scoreGUI.text, locked.buttonsNeededGUI.text));
        Assert.True(locked.goldButton.activeSelf && locked.lockedDisable[0].activeSelf);

        // Standing in the locked door shows the requirement and lights it but stores no gotoLevel,
        // so there is nothing to enter.
        Assert.Equal(("Locked: 4 \n Gold Buttons Required!", true, false), (text.text, locked.lights[0].activeSelf, PlayerPrefs.HasKey("gotoLevel")));
        // Leaving 106 and entering 105 makes two moveOn plays, one for each door entered.
        MoveTo(dude, 0);
        MoveTo(dude, 10);
        Assert.Equal(2, Played(bar, "moveOn"));
        Assert.Equal("Level 105\n Press Y to Enter!", text.text);
        Assert.True(open.lights[0].activeSelf && open.enterButton.activeSelf);
        // The enter button is placed at the level bar's position.
        Assert.Equal(bar.transform.position, open.enterButton.transform.position);
        // Entering an open door stores its level, name and world, plus the background, lighting,
        // cutscene and bonus-mode values from Door.
        Assert.Equal(("105", "Level 105", 3), (PlayerPrefs.GetString("gotoLevel"), PlayerPrefs.GetString("onLevelName"), PlayerPrefs.GetInt("p1currentWorld")));
        Assert.Equal((1, 101, 2, 1), (PlayerPrefs.GetInt("cutscene"), PlayerPrefs.GetInt("background"), PlayerPrefs.GetInt("lighting"), PlayerPrefs.GetInt("bonusMode")));

        // Leaving clears the text, turns off the light and enter button, plays moveOff and stores
        // overworld 1.
        MoveTo(dude, 0);
        Assert.Equal(("", 1), (text.text, PlayerPrefs.GetInt("overworld")));
        Assert.False(open.lights[0].activeSelf || open.enterButton.activeSelf);
        Assert.Equal(2, Played(bar, "moveOff"));
        // Y pressed outside every door loads no level.
        Input.SetKey(KeyCode.Y, true);
        Engine.Step(0.02f);
        Assert.Equal(("", 0), (Application.loadedLevelName, PlayerPrefs.GetInt("overworld", -1)));
        // Back in 105 with overworld at 1, the pad's Action4 loads levelLoad and stores overworld
        // 0.
        MoveTo(dude, 10);
        PlayerPrefs.SetInt("overworld", 1);
        InputManager.ActiveDevice.Action4.SetPressed(true);
        Engine.Step(0.02f);
        Assert.Equal(("levelLoad", 0), (Application.loadedLevelName, PlayerPrefs.GetInt("overworld", -1)));
    }

    /// <summary>
    /// Builds a progressParent for a level and its clip requirement, with a text object and three
    /// art objects.
    /// </summary>
    static progressParent Board(string level, int required)
    {
        var o = Obj("board" + level, active: false);
        var board = o.AddComponent<progressParent>();
        (board.gotoLevel, board.levelName, board.paperClipsRequired) = (level, "Level " + level, required);
        board.levelText = Obj("text");
        board.levelText.AddComponent<TextMesh>();
        board.highScoreGUI = Obj("high").AddComponent<TextMesh>();
        (board.barArt, board.paperClipsArt, board.button) = (Art("bar"), Art("clips"), Art("button"));
        // Each Texture field gets its own new Texture, so Assert.Same can tell which one a
        // renderer received.
        foreach (var f in typeof(progressParent).GetFields().Where(f => f.FieldType == typeof(Texture))) f.SetValue(board, new Texture());
        o.SetActive(true);
        return board;
    }

    /// <summary>
    /// The texture a board put on an art object's renderer material.
    /// </summary>
    static Texture MainTexture(GameObject o) => o.GetComponent<Renderer>().material.mainTexture;

    [Fact]
    public void LevelBoardShowsLockClipsScoreAndButton()
    {
        PlayerPrefs.SetString("player", "p1");
        // With 12 clips in total, level 3 (needs 12) and level 5 (needs 0) are open and level 4
        // (needs 13) is locked.
        PlayerPrefs.SetInt("p1totalClips", 12);
        PlayerPrefs.SetInt("p1clipsLevel3", 2);
        PlayerPrefs.SetInt("p1pointscore3", 500);
        PlayerPrefs.SetInt("p1BN3", 1);
        PlayerPrefs.SetInt("p1clipsLevel5", 4);
        PlayerPrefs.SetInt("p1BN5", 1);
        var done = Board("3", 12);
        var locked = Board("4", 13);
        var unplayed = Board("5", 0);
        Engine.Step(0.02f);

        Assert.Equal(("Level 3", "High Score - 500"), (done.levelText.GetComponent<TextMesh>().text, done.highScoreGUI.text));
        // Two clips on level 3 select paperclips02, and its button flag puts buttonTexture on the
        // button.
        Assert.Same(done.paperclips02, MainTexture(done.paperClipsArt));
        Assert.Same(done.buttonTexture, MainTexture(done.button));
        Assert.Equal("Locked \n Requires 13 Paperclips", locked.levelText.GetComponent<TextMesh>().text);
        // A locked board swaps the bar to AltBar and hides both the button and the clips art.
        Assert.Same(locked.AltBar, MainTexture(locked.barArt));
        Assert.False(locked.button.activeSelf || locked.paperClipsArt.activeSelf);
        // Level 5 has no stored score, so it reads Incomplete. Its 4 clips select paperclips03,
        // and its button is left without a texture.
        Assert.Equal("Incomplete", unplayed.highScoreGUI.text);
        Assert.Same(unplayed.paperclips03, MainTexture(unplayed.paperClipsArt));
        Assert.Null(MainTexture(unplayed.button));
    }

    /// <summary>
    /// An appearAfterX trigger for a level at X, with the helper, a hidden message and a junk
    /// object, showing and removing both turned on.
    /// </summary>
    static appearAfterX Helper(string level, float x)
    {
        var o = Trigger("appear" + level, x, active: false);
        var a = o.AddComponent<appearAfterX>();
        a.level = level;
        (a.helper, a.helper_message, a.junkToRemove) = (Obj("helper"), Obj("message", active: false), Obj("junk"));
        a.showMessage = a.removeSomething = true;
        o.SetActive(true);
        return a;
    }

    [Fact]
    public void HelperAppearsAfterScoreOrJustBeatenLevel()
    {
        PlayerPrefs.SetString("player", "p1");
        // Level 1 has a score and level 2 was just beaten; level 4 has neither.
        PlayerPrefs.SetInt("p1pointscore1", 100);
        PlayerPrefs.SetString("p1justBeat", "2");
        var scored = Helper("1", 100);
        var beaten = Helper("2", 0);
        var beatenAway = Helper("2", 50);
        var unplayed = Helper("4", 150);
        Dude();
        // Nothing appears on the first step; by 0.24 s every helper has settled.
        Engine.Step(0.02f);
        Assert.False(scored.helper.activeSelf || beaten.helper.activeSelf);
        Run(0.22f);

        // A scored level shows its helper without the message. The just-beaten level shows helper
        // and message only at X 0, where the player stands, not at X 50. An unplayed level shows
        // nothing, and junk is removed exactly where a helper appears.
        foreach (var (a, shown, message) in new[] { (scored, true, false), (beaten, true, true), (beatenAway, false, false), (unplayed, false, false) })
            Assert.Equal((shown, message, !shown), (a.helper.activeSelf, a.helper_message.activeSelf, a.junkToRemove.activeSelf));
    }

    [Fact]
    public void SpawnPointsSaveAndRestoreThePlayersPlace()
    {
        PlayerPrefs.SetString("player", "p1");
        var controller = Player();
        var dude = controller.gameObject;
        var checkpoint = Trigger("checkpoint", 0, active: false);
        // Checkpoint at (30.6, 2, 4); the stored place is in whole numbers, so X is expected as
        // 30.
        checkpoint.transform.position = new Vector3(30.6f, 2, 4);
        checkpoint.AddComponent<PlayerSpawnTrigger>();
        checkpoint.SetActive(true);
        Engine.Step(0.02f);
        MoveTo(dude, 30);
        // Entering sets the controller's zpos to 4, the checkpoint's Z.
        Assert.Equal(4, controller.zpos);
        Assert.Equal((1, 30, 2, 4), (PlayerPrefs.GetInt("p1beginning"), PlayerPrefs.GetInt("p1owPosX"), PlayerPrefs.GetInt("p1owPosY"), PlayerPrefs.GetInt("p1owPosZ")));
        // A PlayerSpawn activated afterwards moves its object to the stored place.
        var back = Obj("dude2", active: false);
        back.AddComponent<PlayerSpawn>();
        back.SetActive(true);
        Engine.Step(0.02f);
        Assert.Equal(new Vector3(30, 2, 4), back.transform.position);

        // The flag plays this named sound on entry.
        var sound = Obj("uiPop2").AddComponent<AudioSource>();
        var spawn = Obj("spawnPoint").AddComponent<LevelSpawn>();
        var flag = Trigger("flag", 0, active: false);
        flag.transform.position = new Vector3(60, 1, -3);
        var trigger = flag.AddComponent<LevelSpawnTrigger>();
        Tween(trigger.itemToWiggle = Obj("wiggle"), "spin");
        trigger.confetti = Prefab("confetti");
        trigger.confettiLoc = Obj("confettiLoc");
        trigger.confettiLoc.transform.position = new Vector3(60, 5, 0);
        flag.SetActive(true);
        Engine.Step(0.02f);
        // Entering the flag plays the sound once, spins the wiggle item and stores checkPointSave
        // 1. It also sets zpos to the flag's Z and stores the flag's place, which LevelSpawn then
        // takes.
        MoveTo(dude, 60);
        Assert.Equal((1, 1, 1), (sound.playCount, Played(trigger.itemToWiggle, "spin"), PlayerPrefs.GetInt("checkPointSave")));
        // Unity names instantiated copies after the prefab plus (Clone); this one is placed at
        // confettiLoc.
        Assert.Equal(new Vector3(60, 5, 0), GameObject.Find("confetti(Clone)").transform.position);
        Assert.Equal(-3, controller.zpos);
        Assert.Equal((60, 1, -3), (PlayerPrefs.GetInt("owPosXlevel"), PlayerPrefs.GetInt("owPosYlevel"), PlayerPrefs.GetInt("owPosZlevel")));
        Assert.Equal(new Vector3(60, 1, -3), spawn.transform.position);
    }

    [Fact]
    public void BackgroundLoaderShowsTheSavedBackground()
    {
        // Every GameObject field gets a new object named after the field; all start inactive
        // except bg0101.
        BGloader Loader()
        {
            var o = Obj("bg", active: false);
            var l = o.AddComponent<BGloader>();
            foreach (var f in typeof(BGloader).GetFields().Where(f => f.FieldType == typeof(GameObject)))
                f.SetValue(l, Obj(f.Name, active: f.Name == "bg0101"));
            o.SetActive(true);
            return l;
        }
        // Background 202 turns on bg0202, and bg0101 stays on, while others such as bg0201 and bg0
        // stay off.
        PlayerPrefs.SetInt("background", 202);
        var level = Loader();
        Engine.Step(0.02f);
        Assert.True(level.bg0202.activeSelf && level.bg0101.activeSelf);
        Assert.False(level.bg0201.activeSelf || level.bg0.activeSelf);
        // With overworld set, the loader turns off both the chosen background and bg0101.
        PlayerPrefs.SetInt("overworld", 1);
        var overworld = Loader();
        Engine.Step(0.02f);
        Assert.False(overworld.bg0202.activeSelf || overworld.bg0101.activeSelf);
    }

    [Fact]
    public void OverworldTutorialSpawnsHelperAndClearsAllOnExit()
    {
        var o = Trigger("tutorial", 10, active: false);
        var tutorial = o.AddComponent<OWtutorialControl>();
        // Copies of the helper carry the tutorialOW tag, and so does one unrelated object, so the
        // final check covers both.
        tutorial.helperPrefab = Prefab("helper", o => o.tag = "tutorialOW");
        tutorial.helperLoc = Obj("helperLoc");
        tutorial.helperLoc.transform.position = new Vector3(10, 4, 0);
        tutorial.pushSound = o.AddComponent<AudioSource>();
        (tutorial.allPopUps, tutorial.closeButton) = (Obj("popUps"), Obj("close"));
        o.SetActive(true);
        Obj("otherHelper", tag: "tutorialOW");
        var dude = Dude();
        // Entering spawns the helper at helperLoc within 0.12 s and plays the push sound once.
        MoveTo(dude, 10);
        Run(0.12f);
        Assert.Equal(new Vector3(10, 4, 0), GameObject.Find("helper(Clone)").transform.position);
        Assert.Equal(1, tutorial.pushSound.playCount);

        // Leaving hides the pop-ups and close button and plays the sound again.
        MoveTo(dude, 0);
        Assert.False(tutorial.allPopUps.activeSelf || tutorial.closeButton.activeSelf);
        Assert.Equal(2, tutorial.pushSound.playCount);
        // Tagged objects survive 0.3 s after leaving and are all destroyed 0.1 s later, the
        // unrelated one included.
        Run(0.3f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("tutorialOW").Length);
        Run(0.1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("tutorialOW"));
    }

    [Fact]
    public void TutorialTriggersShowTheirParentAndStopTime()
    {
        var parent = Obj("currentTutParent", active: false);
        // The swipe tutorial is a child of the tutorial parent.
        var swipe = Obj("tutSwipe", parent, active: false);
        var a = Trigger("action", 10, active: false);
        var action = a.AddComponent<actionButton>();
        action.currentTutParent = parent;
        action.closeButton = Obj("close", active: false);
        a.SetActive(true);
        var dude = Dude();
        MoveTo(dude, 10);
        Assert.True(parent.activeSelf);
        // openTut shows the swipe tutorial and close button and sets timeScale to 0; closeTut
        // hides them and sets it back to 1.
        a.SendMessage("openTut");
        Assert.True(swipe.activeSelf && action.closeButton.activeSelf);
        Assert.Equal(0, Time.timeScale);
        a.SendMessage("closeTut");
        Assert.False(swipe.activeSelf || action.closeButton.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // Leaving the action trigger hides the parent again.
        MoveTo(dude, 0);
        Assert.False(parent.activeSelf);

        // The swipe trigger plays this object's pop tween on entry and hides its ButtonAction
        // child on exit.
        var buttonParent = Obj("actionButtonParent");
        Tween(buttonParent, "pop");
        var button = Obj("ButtonAction", buttonParent);
        var s = Trigger("swipe", 20, active: false);
        var swipeTrigger = s.AddComponent<swipeTutActivate>();
        (swipeTrigger.tut1, swipeTrigger.swipeTut, swipeTrigger.currentTutParent) = (Obj("tut1"), swipe, parent);
        // Both start active; the first step hides tut1 and the swipe tutorial.
        swipe.SetActive(true);
        s.SetActive(true);
        Engine.Step(0.02f);
        Assert.False(swipeTrigger.tut1.activeSelf || swipe.activeSelf);
        MoveTo(dude, 20);
        Assert.True(parent.activeSelf);
        Assert.Equal(1, Played(buttonParent, "pop"));
        // openTut here also stops time.
        s.SendMessage("openTut");
        Assert.Equal(0, Time.timeScale);
        MoveTo(dude, 0);
        Assert.False(parent.activeSelf || button.activeSelf);
    }

    [Fact]
    public void AutoTextTypesLetterByLetterAndRestarts()
    {
        var o = Obj("words", active: false);
        var auto = o.AddComponent<autoText>();
        (auto.Text, auto.additionalLines) = ("Hi", new[] { "yo" });
        auto.wordsTEXT = o.AddComponent<TextMesh>();
        auto.tutorialSound = o.AddComponent<AudioSource>();
        o.SetActive(true);
        // One letter is shown by 0.05 s and still one at 0.13 s, so the second letter arrives
        // between 0.13 and 0.17 s.
        Engine.Step(0.05f);
        Assert.Equal("H", auto.wordsTEXT.text);
        Engine.Step(0.08f);
        Assert.Equal("H", auto.wordsTEXT.text);
        Engine.Step(0.04f);
        Assert.Equal("Hi", auto.wordsTEXT.text);
        // After a second, the additional line has been added below the text after a newline.
        Run(1);
        Assert.Equal("Hi\nyo", auto.wordsTEXT.text);
        // WriteText clears the text at once, plays the sound and types the new string, complete
        // within 0.3 s.
        o.SendMessage("WriteText", "Go");
        Assert.Equal(("", 1), (auto.wordsTEXT.text, auto.tutorialSound.playCount));
        Run(0.3f);
        Assert.Equal("Go", auto.wordsTEXT.text);
    }

    [Fact]
    public void PopUpsMessagesAndSecretsFollowThePlayer()
    {
        // Three triggers, at X 10, 20 and 30: pop-up, boss message and secret.
        var popUp = Trigger("popUpTrigger", 10).AddComponent<simplePopUp>();
        popUp.popUp = Obj("popUp", active: false);
        var boss = Trigger("bossTrigger", 20).AddComponent<bossMessage>();
        boss.message = Obj("message", active: false);
        var secret = Trigger("secret", 30);
        secret.AddComponent<Renderer>();
        secret.AddComponent<secretHider>();
        var dude = Dude();
        MoveTo(dude, 10);
        Assert.True(popUp.popUp.activeSelf);
        // Leaving the pop-up trigger hides its pop-up. Entering the boss trigger shows the message
        // and disables the collider, so leaving and re-entering shows nothing more.
        MoveTo(dude, 20);
        Assert.Equal((false, true, false), (popUp.popUp.activeSelf, boss.message.activeSelf, boss.GetComponent<Collider>().enabled));
        boss.message.SetActive(false);
        MoveTo(dude, 0);
        MoveTo(dude, 20);
        Assert.False(boss.message.activeSelf);
        // The secret hides its renderer while the player is inside and shows it again on exit.
        MoveTo(dude, 30);
        Assert.False(secret.GetComponent<Renderer>().enabled);
        MoveTo(dude, 0);
        Assert.True(secret.GetComponent<Renderer>().enabled);
    }
}
