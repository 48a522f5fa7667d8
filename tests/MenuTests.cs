/*
 * Checks the boot, title, cutscene and menu scripts by building each with just the objects it
 * reads, feeding input through simulated buttons, axes and an InControl device, and stepping time.
 * The helpers set everything up before a script starts: Wire fills unset GameObject and TextMesh
 * fields, Menu adds the start menu's tweens, sounds and delete script, and Options activates the
 * options list only after its quality and pause scripts are attached. Press and Push hold an input
 * for one 0.02 s step and then release it, so each call counts as a single press or stick flick.
 * Saved state is read back through PlayerPrefs, and scene changes through
 * Application.loadedLevelName.
 */
using System.Linq;
using InControl;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
    // Fills a script's unset GameObject fields with blank inactive objects and its TextMesh fields with texts.
    static T Wire<T>(T script) where T : MonoBehaviour
    {
        // Only fields that are still null are filled, so values a script sets for itself are kept.
        // The GameObjects start inactive, so the menus a script shows stay hidden until it
        // activates them.
        foreach (var field in typeof(T).GetFields().Where(field => field.GetValue(script) == null))
            if (field.FieldType == typeof(GameObject)) field.SetValue(script, Obj(field.Name, active: false));
            else if (field.FieldType == typeof(TextMesh)) field.SetValue(script, Obj(field.Name).AddComponent<TextMesh>());
        return script;
    }

    static void Press(string button)
    {
        // The button is held for exactly one step, so a script reading button-down sees one press,
        // and two Press calls in a row count as two.
        Input.SetButton(button, true);
        Engine.Step(0.02f);
        Input.SetButton(button, false);
    }

    static void Push(string axis, float value)
    {
        Input.SetAxisRaw(axis, value);
        Engine.Step(0.02f);
        // The centred step after the push lets the axis return to rest, so a menu that moves once
        // per flick can move again on the next Push.
        Input.SetAxisRaw(axis, 0);
        Engine.Step(0.02f);
    }

    static GameObject[] Items(int count) => Enumerable.Range(0, count).Select(i =>
    {
        var item = Obj("item" + i);
        // Items sit one unit apart going down, so item i is at y -i and index 0 is the top row.
        item.transform.position = new Vector3(0, -i, 0);
        return item;
    }).ToArray();

    /// <summary>
    /// uiUp and uiDown sources whose plays the cursor tests count.
    /// </summary>
    static (AudioSource up, AudioSource down) UiSounds() =>
        (Obj("uiUp").AddComponent<AudioSource>(), Obj("uiDown").AddComponent<AudioSource>());

    static startScreenMenu Menu(params string[] levels)
    {
        var menuObject = Obj("menu");
        var menu = Wire(menuObject.AddComponent<startScreenMenu>());
        // totalEverything is the base for percentages: 20 clips plus 10 buttons over 120 shows
        // 25%, and 30 plus 6 shows 30%.
        menu.totalEverything = 120;
        Tween(menu.camHolder, "toStart");
        Tween(menu.camHolder, "startSaveMenu");
        Tween(menu.fader, "menuHalfFade");
        Tween(menu.fader, "menuOut");
        Tween(menu.music, "fade");
        menu.clickLow = menuObject.AddComponent<AudioSource>();
        menu.deleteScript = menuObject.AddComponent<deleteProfile>();
        // The delete test passes 100, matching the level-100 keys it expects deleting to clear.
        menu.deleteScript.levels = levels;
        return menu;
    }

    static audioToggle Toggle(GameObject parent = null)
    {
        var toggle = Obj("soundSwitch", parent).AddComponent<audioToggle>();
        // ghostBars needs a renderer, which is why it is made with Art; whether that renderer is
        // shown reflects the muted state.
        toggle.ghostBars = Art("ghostBars");
        return toggle;
    }

    [Fact]
    public void BootLoadsTitleLogosAfterAFifthOfASecond()
    {
        Obj("boot").AddComponent<opener>();
        Run(0.16f);
        // At 0.16 s nothing has loaded; by 0.26 s titleLogos has.
        Assert.Equal("", Application.loadedLevelName);
        Run(0.1f);
        Assert.Equal("titleLogos", Application.loadedLevelName);
    }

    static GameObject Title()
    {
        var logo = Obj("logo");
        Tween(logo, "fade");
        var titleObject = Obj("title", active: false);
        var title = titleObject.AddComponent<titleScript>();
        title.titleLogo = logo;
        title.loading = Obj("loading", active: false);
        // Activated only after titleLogo and loading are set, so the title's startup sees both and
        // applies the resolution at once.
        titleObject.SetActive(true);
        return logo;
    }

    [Fact]
    public void TitleAppliesDefaultResolutionAndSubmitLoadsLevel100()
    {
        var logo = Title();
        // With no saved resolution prefs the title picks 1920 by 1200, full screen.
        Assert.Equal((1920, 1200, true), (Screen.width, Screen.height, Screen.fullScreen));
        Press("Submit");
        Assert.Equal(1, Played(logo, "fade"));
        Assert.True(GameObject.Find("loading") != null);
        // Submit fades the logo and shows loading right away; level100 loads between 0.9 and 1.1 s
        // later.
        Run(0.9f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.2f);
        Assert.Equal("level100", Application.loadedLevelName);
    }

    [Fact]
    public void TitleResolutionBranchesAndAction1()
    {
        // A setX of -1 selects 1280 by 800, windowed.
        PlayerPrefs.SetInt("setX", -1);
        Title();
        Assert.Equal((1280, 800, false), (Screen.width, Screen.height, Screen.fullScreen));
        // A saved size is used full screen, unless fullS is 1, which turns full screen off but
        // keeps the size.
        PlayerPrefs.SetInt("setX", 1024);
        PlayerPrefs.SetInt("setY", 768);
        Title();
        Assert.Equal((1024, 768, true), (Screen.width, Screen.height, Screen.fullScreen));
        PlayerPrefs.SetInt("fullS", 1);
        var logo = Title();
        Assert.Equal((1024, 768, false), (Screen.width, Screen.height, Screen.fullScreen));
        // The controller's Action1 fades the logo just as Submit does.
        InputManager.ActiveDevice.Action1.SetPressed(true);
        Engine.Step(0.02f);
        Assert.Equal(1, Played(logo, "fade"));
    }

    [Fact]
    public void IntroCutscenePlaysThroughAndLoadsControls()
    {
        var letterbox = Art("bg3");
        // bg3 starts hidden so the check can see the cutscene turn the letterbox on.
        letterbox.GetComponent<Renderer>().enabled = false;
        var hud = Obj("hudForExport");
        var dude = Obj("dude", active: false);
        foreach (var name in new[] { "moveRight", "turnRight", "moveLeft", "turnLeft" }) Tween(dude, name);
        var player = dude.AddComponent<PlatformController>();
        player.dragon = Obj("dragon", dude);
        player.boxCoptor = Obj("boxCoptor", dude);
        player.mainChar = Obj("mainChar", dude);
        player.endGuy = Obj("endGuy", dude, active: false);
        player.animationGuy = dude.AddComponent<Animation>();
        player.scoring = dude.AddComponent<scoreKeeper>();
        player.scoring.normalFace = Obj("normalFace", dude);
        player.scoring.omgFace = Obj("omgFace", dude, active: false);
        // Activated after its fields are set so the controller starts fully wired.
        dude.SetActive(true);
        var littleGuy = Obj("littleGuy");
        Tween(littleGuy, "shake");
        var mutoid = Obj("mutoid", active: false);
        Tween(mutoid, "run");
        var cut = Obj("cutscene").AddComponent<CutSceneControl>();
        cut.littleGuy = littleGuy;
        cut.mutoid = mutoid;
        cut.mutoidAnim = mutoid.AddComponent<Animation>();
        cut.sound = cut.gameObject.AddComponent<AudioSource>();
        cut.allText = Obj("allText");
        cut.textHelp1 = Obj("help1", cut.allText);
        cut.textHelp2 = Obj("help2", cut.allText);
        cut.text1OMG = Obj("omgText", active: false);

        // Each Run below advances to the next cue of the cutscene; by the last one about 17.2 s
        // have passed.
        Run(0.1f);
        Assert.False(hud.activeSelf);
        Assert.True(player.noMoving);
        Assert.True(letterbox.GetComponent<Renderer>().enabled);
        Assert.False(cut.textHelp1.activeInHierarchy);
        Run(0.5f);
        Assert.True(cut.textHelp1.activeInHierarchy);
        Assert.False(cut.textHelp2.activeInHierarchy);
        Run(0.5f);
        Assert.True(cut.textHelp2.activeInHierarchy);
        Run(2);
        Assert.False(cut.textHelp1.activeInHierarchy || cut.textHelp2.activeInHierarchy);
        Run(1);
        Assert.Equal(1, Played(dude, "moveRight"));
        Assert.True(player.endGuy.activeSelf && player.animationGuy.IsPlaying("run"));
        Run(4);
        Assert.True(cut.sound.isPlaying);
        Assert.Equal(1, Played(littleGuy, "shake"));
        Run(2);
        Assert.False(littleGuy.activeSelf);
        Assert.True(mutoid.activeSelf && cut.mutoidAnim.IsPlaying("taunt"));
        Run(1);
        Assert.True(cut.text1OMG.activeSelf && player.scoring.omgFace.activeSelf);
        Run(2);
        Assert.Equal(1, Played(dude, "moveLeft"));
        Assert.False(cut.text1OMG.activeSelf);
        Run(1);
        Assert.Equal(1, Played(mutoid, "run"));
        Assert.True(cut.mutoidAnim.IsPlaying("run"));
        // The mutoid's run clip is left looping.
        Assert.Equal(WrapMode.Loop, cut.mutoidAnim["run"].wrapMode);
        Run(2.8f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.3f);
        // GetInt's default of 9 would show a missing key. Getting 0 means the cutscene was saved
        // as seen, alongside background 1 and toggleButtons 1.
        Assert.Equal((1, 0, 1), (PlayerPrefs.GetInt("background"), PlayerPrefs.GetInt("cutscene", 9), PlayerPrefs.GetInt("toggleButtons")));
        Assert.Equal("controls", Application.loadedLevelName);
    }

    [Fact]
    public void TitleSequencePlaysItsTimeline()
    {
        var dude = Obj("dude");
        foreach (var name in new[] { "walkIn", "goUp", "wiggle", "moveDown" }) Tween(dude, name);
        var sequence = Obj("sequence").AddComponent<titleSequence>();
        sequence.dude = dude;
        var anim = sequence.animationTarget = dude.AddComponent<Animation>();
        sequence.face = Obj("face", dude);
        sequence.smile = Obj("smile", dude, active: false);
        sequence.wink = Obj("wink", dude, active: false);
        sequence.fire = Obj("fire").AddComponent<ParticleSystem>();
        sequence.fireLight = Obj("fireLight", active: false);

        Run(0.1f);
        // Clip settings are applied within 0.1 s: the jump clips play once and sit on layer 2,
        // jumpLand runs at double speed, and run and idleRight loop.
        Assert.Equal((WrapMode.Once, WrapMode.Once, WrapMode.Loop, WrapMode.Loop), (anim["jump"].wrapMode, anim["jumpLand"].wrapMode, anim["run"].wrapMode, anim["idleRight"].wrapMode));
        Assert.Equal((2, 2, 2f), (anim["jumpLand"].layer, anim["attack"].layer, anim["jumpLand"].speed));
        Run(2);
        Assert.Equal(1, Played(dude, "walkIn"));
        Assert.True(anim.IsPlaying("run"));
        Run(3);
        Assert.True(anim.IsPlaying("idleRight") && !anim.IsPlaying("run"));
        Run(1);
        Assert.True(sequence.smile.activeSelf && !sequence.face.activeSelf);
        Run(0.6f);
        Assert.True(sequence.face.activeSelf && !sequence.smile.activeSelf);
        Run(2);
        Assert.True(sequence.fire.isPlaying && sequence.fireLight.activeSelf);
        Assert.Equal(1, Played(dude, "goUp"));
        Run(3);
        Assert.Equal(1, Played(dude, "wiggle"));
        Run(2);
        Assert.False(sequence.fire.isPlaying || sequence.fireLight.activeSelf);
        Assert.Equal(1, Played(dude, "moveDown"));
        Run(0.8f);
        Assert.True(anim.IsPlaying("jumpLand"));
        Run(0.8f);
        Assert.Equal(2, anim["idleRight"].playCount);
        Run(1);
        Assert.True(sequence.wink.activeSelf && !sequence.face.activeSelf);
        Run(0.3f);
        Assert.True(sequence.face.activeSelf && !sequence.wink.activeSelf);
    }

    [Fact]
    public void ScriptedClipsGetTheirSettingsAndPlay()
    {
        var teaser = Obj("teaser").AddComponent<teaserAnmation>();
        var mutoid = teaser.mutoidAnim = Obj("mutoid").AddComponent<Animation>();
        teaser.miniBossAnim = Obj("miniBoss").AddComponent<Animation>();
        var squid = Obj("squid").AddComponent<bossSquid>();
        var squidAnim = squid.animationTarget = squid.gameObject.AddComponent<Animation>();
        var basic = Obj("guy").AddComponent<AnimBasic>();
        basic.animationGuy = basic.gameObject.AddComponent<Animation>();
        var train = Obj("train").AddComponent<trainaniation>();
        train.trainAnim = train.gameObject.AddComponent<Animation>();
        train.Speedage = 0.5f;
        var wheelTrigger = Obj("wheelTrigger");
        Box(wheelTrigger, Vector3.one * 4);
        var wheel = wheelTrigger.AddComponent<FerrisWheel>();
        wheel.rotationSpeed = 2;
        wheel.Wheel = Obj("wheel").AddComponent<Animation>();
        // Started here so the test can see FerrisWheel stop it while no player is inside.
        wheel.Wheel.Play("Take 001");
        var player = Obj("player", tag: "Player");
        player.transform.position = new Vector3(10, 0, 0);
        Box(player, Vector3.one, trigger: false);
        // The player is a solid box with a kinematic body at x 10, outside the 4-unit trigger, so
        // moving it to the origin and back makes it enter and then leave.
        player.AddComponent<Rigidbody>().isKinematic = true;

        Run(0.1f);
        Assert.Equal(WrapMode.Loop, teaser.miniBossAnim["idle"].wrapMode);
        Assert.Equal((WrapMode.Loop, 1, 2), (mutoid["idle"].wrapMode, mutoid["idle"].layer, mutoid["attack"].layer));
        Assert.Equal((WrapMode.Loop, 1, 2, 2, 3), (squidAnim["idle"].wrapMode, squidAnim["idle"].layer, squidAnim["attack"].layer, squidAnim["hit"].layer, squidAnim["die"].layer));
        Assert.True(squidAnim.IsPlaying("idle"));
        Assert.True(basic.animationGuy.IsPlaying("idle") && basic.animationGuy["idle"].wrapMode == WrapMode.Loop);
        // Speedage 0.5 becomes the background clip's speed.
        Assert.Equal((WrapMode.Loop, 0.5f), (train.trainAnim["TrainBackground"].wrapMode, train.trainAnim["TrainBackground"].speed));
        Assert.False(wheel.Wheel.isPlaying);
        player.transform.position = Vector3.zero;
        Engine.Step(0.02f);
        var take = wheel.Wheel["Take 001"];
        Assert.True(take.enabled);
        // While the player is inside, the take loops at rotationSpeed 2. Leaving disables the
        // take.
        Assert.Equal((WrapMode.Loop, 2f), (take.wrapMode, take.speed));
        player.transform.position = new Vector3(10, 0, 0);
        Engine.Step(0.02f);
        Assert.False(take.enabled);

        Run(3.8f);
        Assert.False(mutoid.IsPlaying("attack"));
        Run(0.15f);
        // The mutoid's first attack starts between 3.9 and 4.05 s.
        Assert.True(mutoid.IsPlaying("attack"));
        Run(1);
        Assert.True(squidAnim.IsPlaying("attack") && squidAnim.IsPlaying("idle"));
        Run(2);
        Assert.True(squidAnim.IsPlaying("hit") && !squidAnim.IsPlaying("attack"));
        Run(2);
        // By about 9 s the squid has attacked twice.
        Assert.Equal(2, squidAnim["attack"].playCount);
    }

    [Fact]
    public void StartMenuOpensSaveMenuAndSlotStartsTheGame()
    {
        PlayerPrefs.SetInt("player1totalClips", 20);
        PlayerPrefs.SetInt("player1buttonTotal", 10);
        var menu = Menu();
        // A Submit at 3.4 s is accepted, but state stays 0 until 0.2 s later.
        Run(3.4f);
        Press("Submit");
        Assert.Equal(0, menu.state);
        Run(0.2f);
        Assert.Equal(1, menu.state);
        Assert.False(menu.startMenu.activeSelf);
        Run(0.3f);
        Assert.True(menu.startMenu.activeSelf);
        // Slot 1 shows 20 clips and 10 buttons, and (20 + 10) / 120 = 25%. Slot 2 has no keys, so
        // it shows 0%.
        Assert.Equal(("20", "10", "25%", "25%", "0%"), (menu.p1PaperClipsTotalGUI.text, menu.p1ButtonTotalGUI.text, menu.p1PercentGUI.text, menu.p1XPercentGUI.text, menu.p2PercentGUI.text));
        Press("Submit");
        Assert.Equal(2, menu.state);
        Assert.Equal(1, Played(menu.camHolder, "startSaveMenu"));
        Assert.True(menu.selector.activeSelf && !menu.startMenu.activeSelf);
        menu.SendMessage("player1");
        Assert.Equal(1, Played(menu.music, "fade"));
        // Choosing slot 1 makes it the current player and sends it to the overworld with gotoLevel
        // 000.
        Assert.Equal(("player1", "Paperland Overworld", "000"), (PlayerPrefs.GetString("player"), PlayerPrefs.GetString("onLevelName"), PlayerPrefs.GetString("gotoLevel")));
        // devmode and beginning are written as 0, since GetInt's default of 9 would show a missing
        // key.
        Assert.Equal((0, 0, 1), (PlayerPrefs.GetInt("devmode", 9), PlayerPrefs.GetInt("beginning", 9), PlayerPrefs.GetInt("overworld")));
        Run(0.5f);
        // levelLoad loads within 0.5 s of choosing the slot.
        Assert.Equal("levelLoad", Application.loadedLevelName);
    }

    [Fact]
    public void StartMenuCancelStepsBackAndQuitPromptQuits()
    {
        var menu = Menu();
        Run(3.9f);
        Press("Cancel");
        // States used here: 0 before the menu opens, 1 start menu, 2 slot select, 3 choosing a
        // slot to delete, 4 confirming a delete, 20 options, 30 quit prompt.
        Assert.Equal(30, menu.state);
        Assert.True(menu.exitMenu.activeSelf && !menu.startMenu.activeSelf);
        Press("Cancel");
        Assert.Equal(1, menu.state);
        Assert.True(menu.startMenu.activeSelf && !menu.exitMenu.activeSelf);
        // buttY does nothing on the start menu; from slot select it opens delete selection.
        Press("buttY");
        Assert.Equal(1, menu.state);
        Press("Submit");
        Press("buttY");
        Assert.Equal(3, menu.state);
        Assert.True(menu.selector2.activeSelf && !menu.selector.activeSelf);
        Press("Cancel");
        Assert.Equal(2, menu.state);
        menu.SendMessage("delete1");
        Assert.Equal(4, menu.state);
        Press("Cancel");
        Assert.Equal(2, menu.state);
        Press("Cancel");
        Assert.Equal(1, menu.state);
        Assert.Equal(1, Played(menu.camHolder, "toStart"));
        // The selector is hidden within 1.1 s of returning to the start menu.
        Run(1.1f);
        Assert.False(menu.selector.activeSelf);
        menu.SendMessage("options");
        Assert.Equal(20, menu.state);
        Assert.True(menu.optionsMenu.activeSelf && Played(menu.fader, "menuHalfFade") == 1);
        Press("Cancel");
        Assert.Equal(1, menu.state);
        Assert.True(!menu.optionsMenu.activeSelf && Played(menu.fader, "menuOut") == 1);
        // Seven low clicks in total from the cancels, deletes and options above.
        Assert.Equal(7, menu.clickLow.playCount);
        Assert.False(Application.quitCalled);
        Press("Cancel");
        // Cancel opens the quit prompt and Submit there quits, while the state stays 30.
        Press("Submit");
        Assert.True(Application.quitCalled);
        Assert.Equal(30, menu.state);
        menu.SendMessage("player3");
        // Slot 3 sets devmode to 1, unlike slot 1.
        Assert.Equal(("player3", 1), (PlayerPrefs.GetString("player"), PlayerPrefs.GetInt("devmode")));
    }

    [Fact]
    public void DeletingASlotRemovesItsKeysAndZeroesItsTotals()
    {
        var keys = new[] { "totalClips", "buttonTotal", "currentWorld", "beginning", "owPosX", "owPosY", "owPosZ", "pointscore100", "clipsLevel100", "BN100", "clip1100", "clip2100", "clip3100" };
        // Every listed key gets 6, then totalClips is raised to 30, so slot 2 shows 30 clips and
        // (30 + 6) / 120 = 30%.
        foreach (var key in keys) PlayerPrefs.SetInt("player2" + key, 6);
        PlayerPrefs.SetInt("player2totalClips", 30);
        PlayerPrefs.SetString("player2justBeat", "100");
        // This slot 1 key shows that deleting slot 2 leaves slot 1 alone.
        PlayerPrefs.SetInt("player1totalClips", 12);
        var menu = Menu("100");
        Run(3.9f);
        Assert.Equal(("30", "30%"), (menu.p2PaperClipsTotalGUI.text, menu.p2PercentGUI.text));
        Press("Submit");
        Press("buttY");
        menu.SendMessage("delete2");
        // delete2 moves to confirmation with the slot named in deleteText.
        Assert.Equal((4, "Delete File 2"), (menu.state, menu.deleteText.text));
        Assert.True(menu.selector3.activeSelf && !menu.selector2.activeSelf);
        menu.SendMessage("buttonDelete");
        // buttonDelete removes every listed player2 key, plus player2justBeat, at once.
        Assert.DoesNotContain(keys.Append("justBeat"), key => PlayerPrefs.HasKey("player2" + key));
        Assert.Equal(12, PlayerPrefs.GetInt("player1totalClips"));
        Assert.True(menu.deleteObject.activeSelf);
        Run(1.1f);
        Assert.Equal(2, menu.state);
        // The totals on screen keep the old 30 until the delete notice closes, between 1.1 and 1.4
        // s, and then read 0.
        Assert.Equal("30", menu.p2PaperClipsTotalGUI.text);
        Run(0.3f);
        Assert.False(menu.deleteObject.activeSelf);
        Assert.Equal(("0", "0", "0%", "12"), (menu.p2PaperClipsTotalGUI.text, menu.p2ButtonTotalGUI.text, menu.p2PercentGUI.text, menu.p1PaperClipsTotalGUI.text));
    }

    [Fact]
    public void MenuCursorStepsWithinListAndBroadcastsSelection()
    {
        var sounds = UiSounds();
        var soundMenu = Obj("soundMenu");
        var first = Toggle(soundMenu);
        var second = Toggle(Obj("camMenu"));
        var items = Items(3);
        var cursorObject = Obj("cursor", active: false);
        var cursor = cursorObject.AddComponent<startScreenSelect>();
        cursor.selectedObject = items;
        cursor.method = new[] { "soundOn", "push", "soundOff" };
        // startState 1 puts the cursor on items[1] when it is enabled and sets methodToCall to
        // method[1], push.
        cursor.startState = 1;
        cursor.objectWithScript = soundMenu;
        cursor.control2 = second.transform.parent.gameObject;
        cursorObject.SetActive(true);
        Assert.Equal((1, "push"), (cursor.state, cursor.methodToCall));
        Assert.Equal(items[1].transform.position, cursorObject.transform.position);
        Engine.Step(0.02f);

        // Holding the stick down at -0.8 moves one row and plays uiUp.
        InputManager.ActiveDevice.LeftStickY = -0.8f;
        Run(0.1f);
        Assert.Equal((2, 1), (cursor.state, sounds.up.playCount));
        Assert.Equal(items[2].transform.position, cursorObject.transform.position);
        InputManager.ActiveDevice.LeftStickY = 0;
        Engine.Step(0.02f);
        InputManager.ActiveDevice.LeftStickY = -0.8f;
        Engine.Step(0.02f);
        // At the last row, index 2 of 3, another flick stays put and plays nothing.
        Assert.Equal((2, 1), (cursor.state, sounds.up.playCount));
        InputManager.ActiveDevice.LeftStickY = 0;
        // 0.4 on Vertical does not move the cursor while 0.6 does, so the threshold lies between
        // them; moving up plays uiDown.
        Push("Vertical", 0.4f);
        Assert.Equal(2, cursor.state);
        Push("Vertical", 0.6f);
        Assert.Equal((1, 1), (cursor.state, sounds.down.playCount));

        // Submit calls push on objectWithScript, the soundMenu, which flips only the first toggle.
        // camControls then reaches the toggle under control2.
        Press("Submit");
        Assert.False(first.soundIsOn);
        Assert.True(second.soundIsOn);
        cursorObject.SendMessage("camControls");
        Assert.False(second.soundIsOn);
    }

    static optionsSelect Options(bool inGameMenu = true)
    {
        UiSounds();
        var light = Obj("light");
        light.AddComponent<Light>();
        var optionsObject = Obj("options", active: false);
        var options = Wire(optionsObject.AddComponent<optionsSelect>());
        options.selectedObject = Items(5);
        options.method = new[] { "resolution", "fullScreen", "AA", "shadows", "depth" };
        options.qualityScript = light.AddComponent<qualitySettings>();
        options.pauseScript = Obj("pause").AddComponent<ezButtonsInGame>();
        options.pauseScript.pauseMenu = Obj("pauseMenu", active: false);
        options.inGameMenu = inGameMenu;
        // Activated only after every field is set, so the rows' texts are filled from prefs at
        // startup.
        optionsObject.SetActive(true);
        return options;
    }

    [Fact]
    public void OptionsMenuTogglesRowsAndSubmitSavesAndApplies()
    {
        PlayerPrefs.SetInt("fullS", 1);
        PlayerPrefs.SetInt("AA", 1);
        PlayerPrefs.SetInt("depth", 1);
        PlayerPrefs.SetInt("changeRes", 1);
        PlayerPrefs.SetInt("setX", 1680);
        PlayerPrefs.SetInt("setY", 1050);
        var options = Options();
        // With these prefs the rows read Super, No, Off, On, On; shadows has no saved key yet.
        Assert.Equal(("Super", "No", "Off", "On", "On"), (options.resolution.text, options.fullScreenText.text, options.AAText.text, options.ShadText.text, options.DOFText.text));
        Push("Vertical", -0.6f);
        Push("Horizontal", -0.6f);
        // Horizontal on a row flips its value: fullS goes from 1 to 0 and shows On.
        Assert.Equal((1, 0, "On"), (options.state, options.fullS, options.fullScreenText.text));
        Push("Vertical", -0.6f);
        Push("Horizontal", 0.6f);
        Assert.Equal((0, "On"), (options.AA, options.AAText.text));
        Push("Vertical", -0.6f);
        Push("Horizontal", 0.6f);
        Assert.Equal((1, "Off"), (options.shadows, options.ShadText.text));
        Push("Vertical", -0.6f);
        // The InControl stick flips a row just as the Horizontal axis does.
        InputManager.ActiveDevice.LeftStickX = -0.8f;
        Engine.Step(0.02f);
        Assert.Equal((4, 0, "Off"), (options.state, options.depth, options.DOFText.text));
        // Changes stay in the script until Submit, so no shadows value of 1 has been saved yet.
        Assert.Equal(0, PlayerPrefs.GetInt("shadows"));

        Press("Submit");
        // Submit saves each row, keeps changeRes and the 1680 by 1050 size, and applies quality
        // level 3, the level given for shadows 1 and AA 0 in the quality test below.
        Assert.Equal((0, 0, 1, 0, 1), (PlayerPrefs.GetInt("fullS", 9), PlayerPrefs.GetInt("depth", 9), PlayerPrefs.GetInt("shadows"), PlayerPrefs.GetInt("AA", 9), PlayerPrefs.GetInt("changeRes")));
        Assert.Equal((1680, 1050), (PlayerPrefs.GetInt("setX"), PlayerPrefs.GetInt("setY")));
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        // Four ups return to the resolution row, where right selects Normal at 1280 by 800.
        for (int i = 0; i < 4; i++) Push("Vertical", 0.6f);
        Push("Horizontal", 0.6f);
        Assert.Equal(("Normal", 1280, 800), (options.resolution.text, options.setX, options.setY));
        Press("Cancel");
        // In the in-game menu, Cancel goes back to the pause menu with time stopped.
        Assert.Equal(0, Time.timeScale);
        Assert.True(options.pauseScript.pauseMenu.activeSelf);
    }

    [Fact]
    public void OptionsResolutionStepsStayWithinScreenList()
    {
        Screen.resolutions = new[] { new Resolution { width = 800, height = 600 }, new Resolution { width = 1280, height = 800 }, new Resolution { width = 1920, height = 1200 } };
        var options = Options(inGameMenu: false);
        // resUp and resDown stop at the list ends: three steps up reach the largest size, and
        // three back reach index 0.
        for (int i = 0; i < 3; i++) options.SendMessage("resUp");
        Assert.Equal(("1920x1200", 1920, 1200), (options.resolution.text, options.setX, options.setY));
        for (int i = 0; i < 3; i++) options.SendMessage("resDown");
        Assert.Equal(("800x600", 0), (options.resolution.text, options.resSet));
        Engine.Step(0.02f);
        Press("Submit");
        Assert.Equal((800, 600), (PlayerPrefs.GetInt("setX"), PlayerPrefs.GetInt("setY")));
        Press("Cancel");
        // Outside the game, Cancel leaves time running.
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void QualitySettingsPickLevelAndSwitchScreenShadowsAndAntiAliasing()
    {
        var light = Obj("light");
        var lamp = light.AddComponent<Light>();
        light.AddComponent<qualitySettings>();
        // Pairs of (shadows, AA) and the level each gives: both on gives 1, AA only 2, shadows
        // only 3, neither 0. A shadows value of 2 gives 0 even with AA on.
        foreach (var (shadows, antiAliasing, level) in new[] { (1, 1, 1), (0, 1, 2), (1, 0, 3), (0, 0, 0), (2, 1, 0) })
        {
            PlayerPrefs.SetInt("shadows", shadows);
            PlayerPrefs.SetInt("AA", antiAliasing);
            light.SendMessage("applySettings");
            Assert.Equal(level, QualitySettings.GetQualityLevel());
        }
        light.SendMessage("fullSOn");
        Assert.True(Screen.fullScreen);
        light.SendMessage("fullSOff");
        Assert.False(Screen.fullScreen);
        light.SendMessage("shadowsOn");
        Assert.Equal(LightShadows.Hard, lamp.shadows);
        light.SendMessage("shadowsOff");
        Assert.Equal(LightShadows.None, lamp.shadows);
        light.SendMessage("AAOn");
        // AAOn sets 8 samples.
        Assert.Equal(8, QualitySettings.antiAliasing);
        light.SendMessage("AAOff");
        Assert.Equal(0, QualitySettings.antiAliasing);
    }

    [Fact]
    public void ScreenHelpersListResolutionsFlagIpadAndSwapRetinaTexture()
    {
        Screen.resolutions = new[] { new Resolution { width = 1024, height = 768 }, new Resolution { width = 2048, height = 1536 } };
        (Screen.width, Screen.height) = (1024, 768);
        var list = Obj("options").AddComponent<options>();
        list.resolution = Obj("resolution").AddComponent<TextMesh>();
        Obj("ipad").AddComponent<resSet>();
        Assert.Equal(1, PlayerPrefs.GetInt("oniPad"));
        var retina = new Texture2D(2048, 1536);
        var small = Art("small").AddComponent<Retina_Exchange>();
        small.retTexture = retina;
        Engine.Step(0.02f);
        // The options list shows the current screen size.
        Assert.Equal("1024x768", list.resolution.text);
        Assert.Null(small.GetComponent<Renderer>().material.mainTexture);

        (Screen.width, Screen.height) = (1280, 800);
        Obj("wide").AddComponent<resSet>();
        Assert.Equal(0, PlayerPrefs.GetInt("oniPad", 9));
        var wide = Art("wide").AddComponent<Retina_Exchange>();
        wide.retTexture = retina;
        Engine.Step(0.02f);
        Assert.Same(retina, wide.GetComponent<Renderer>().material.mainTexture);
    }

    [Fact]
    public void SoundSwitchAppliesSavedSoundAndEachPushSwitchesAndSaves()
    {
        var on = Toggle();
        Engine.Step(0.02f);
        // With no sound pref the listener volume is 0.7 and the ghostBars are hidden.
        Assert.Equal(0.7f, AudioListener.volume);
        Assert.False(on.ghostBars.GetComponent<Renderer>().enabled);
        // Each push flips the volume between 0.7 and 0, saving sound as 1 when muted and 0 when
        // on.
        on.SendMessage("push");
        Assert.Equal((0f, 1), (AudioListener.volume, PlayerPrefs.GetInt("sound")));
        Assert.True(on.ghostBars.GetComponent<Renderer>().enabled);
        on.SendMessage("push");
        Assert.Equal((0.7f, 0), (AudioListener.volume, PlayerPrefs.GetInt("sound", 9)));
        Assert.False(on.ghostBars.GetComponent<Renderer>().enabled);

        // A saved 1 starts muted, with the ghostBars shown.
        PlayerPrefs.SetInt("sound", 1);
        var off = Toggle();
        Engine.Step(0.02f);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(off.ghostBars.GetComponent<Renderer>().enabled);
        off.SendMessage("push");
        Assert.Equal((0.7f, 0), (AudioListener.volume, PlayerPrefs.GetInt("sound", 9)));
    }
}
