/*
 * Drives the options-screen and menu components through messages, simulated input, engine steps
 * and stored preferences, then checks object activity, PlayerPrefs values, tween plays and loaded
 * level names. Most objects are created inactive so their fields can be filled before the
 * component first runs on activation. Listener records messages that reach an object by name or
 * tag, so a test can check what was sent and in what order. The cross-promo test serves its
 * downloads from a loopback HTTP server on a background task and polls the scene in real time
 * until the pop-up opens.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using InControl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OptionsScreenTests : Scene
{
    // The scene's receivers of messages no project class takes.
    public class Listener : MonoBehaviour
    {
        /// <summary>
        /// Names of received messages in arrival order; tests compare it with whole arrays, so both
        /// order and count matter.
        /// </summary>
        public List<string> heard = new List<string>();
        /// <summary>
        /// Private is enough, as Unity's SendMessage finds methods by name whatever their access.
        /// </summary>
        void changeToGamePad() => heard.Add("pad");
        void changeToTV() => heard.Add("tv");
        void showMoreApps() => heard.Add("moreApps");
    }

    [Fact]
    public void GamepadAudioSwitchesAndSaves()
    {
        // A stored 1 makes the component start in gamepad mode, so the first step must send
        // changeToGamePad and show the gamepad message.
        PlayerPrefs.SetInt("audioGamepad", 1);
        // The sound tag is how the audio component reaches this Listener; the first step delivers
        // exactly one message.
        var music = Obj("music", tag: "sound").AddComponent<Listener>();
        var message = Obj("gamepadMessage", active: false);
        // Kept inactive until gamePadMessage is assigned, so the component never runs without it.
        var o = Obj("audio", active: false);
        o.AddComponent<audioToGamepad>().gamePadMessage = message;
        o.SetActive(true);
        Engine.Step(0.02f);
        Assert.Equal(new[] { "pad" }, music.heard);
        Assert.True(message.activeSelf);

        // Each switchAudio flips the mode. Going from gamepad to TV sends changeToTV, hides the
        // message and stores 0. The second switch stores 1 and shows the message again.
        o.SendMessage("switchAudio");
        Assert.Equal(new[] { "pad", "tv" }, music.heard);
        // The -1 default tells a stored 0 apart from a missing key.
        Assert.Equal((false, 0), (message.activeSelf, PlayerPrefs.GetInt("audioGamepad", -1)));
        o.SendMessage("switchAudio");
        Assert.Equal((true, 1), (message.activeSelf, PlayerPrefs.GetInt("audioGamepad")));

        // The stored value is already 1, yet the first switch yields 1 rather than 0. The Wii
        // manager therefore toggles its own audioGamePad field, starting from 0, and writes that
        // value to the preference.
        var wii = Obj("wii").AddComponent<cameraManagerWii>();
        wii.SendMessage("switchAudio");
        Assert.Equal((1, 1), (wii.audioGamePad, PlayerPrefs.GetInt("audioGamepad")));
        wii.SendMessage("switchAudio");
        Assert.Equal((0, 0), (wii.audioGamePad, PlayerPrefs.GetInt("audioGamepad", -1)));
    }

    /// <summary>
    /// Reads a public int field of setControls by reflection, so loops can check all twelve layout
    /// values. An unknown name makes GetField return null, and the call then throws.
    /// </summary>
    static int Field(setControls s, string name) => (int)typeof(setControls).GetField(name).GetValue(s);

    [Fact]
    public void ControlLayoutLoadsMovesResizesAndSaves()
    {
        // Builds the twelve keys fireX, fireY, fireH, fireW, jumpX up to padW, in that order.
        var keys = new List<string>();
        foreach (var control in new[] { "fire", "jump", "pad" })
            foreach (var part in "XYHW") keys.Add(control + part);
        // Distinct values 100 to 111 make a field loaded from the wrong key show up.
        for (int i = 0; i < keys.Count; i++) PlayerPrefs.SetInt(keys[i], 100 + i);
        var s = Obj("controls").AddComponent<setControls>();
        // The step for every move and resize: with 3, two Right messages shift X by 6 and one XUp
        // shifts Y by 3.
        s.amount = 3;
        // The first step loads all twelve fields from the stored values.
        Engine.Step(0.02f);
        for (int i = 0; i < keys.Count; i++) Assert.Equal(100 + i, Field(s, keys[i]));

        foreach (var c in new[] { "fire", "jump", "pad" })
        {
            int x = Field(s, c + "X"), y = Field(s, c + "Y"), h = Field(s, c + "H"), w = Field(s, c + "W");
            // Message names are the control plus an action, as fireXUp or padRight. The assert
            // reads PlayerPrefs, so position changes are saved at once.
            foreach (var m in new[] { "XUp", "Right", "Right" }) s.SendMessage(c + m);
            Assert.Equal((x + 6, y + 3), (PlayerPrefs.GetInt(c + "X"), PlayerPrefs.GetInt(c + "Y")));
            // From x+6 and y+3, one Left gives x+3 and two XDown give y-3. Two SizeUp and one
            // XSizeDown leave height and width 3 larger.
            foreach (var m in new[] { "XDown", "XDown", "Left", "SizeUp", "SizeUp", "XSizeDown" }) s.SendMessage(c + m);
            Assert.Equal((x + 3, y - 3, h + 3, w + 3), (PlayerPrefs.GetInt(c + "X"), PlayerPrefs.GetInt(c + "Y"), Field(s, c + "H"), Field(s, c + "W")));
            // Size changes stay in the fields only; the stored height is still the value loaded at
            // start.
            Assert.Equal(h, PlayerPrefs.GetInt(c + "H"));
        }
        // saveControls writes every field back, sizes included, so all twelve stored values then
        // match the fields.
        s.SendMessage("saveControls");
        foreach (var k in keys) Assert.Equal(Field(s, k), PlayerPrefs.GetInt(k));
    }

    /// <summary>
    /// A fader with fadeIn and fadeOut tweens, so tests can count each play with Played.
    /// </summary>
    static GameObject Fader()
    {
        var fader = Obj("fader");
        Tween(fader, "fadeIn");
        Tween(fader, "fadeOut");
        return fader;
    }

    [Fact]
    public void OptionsCameraFadesBetweenPositionsAndLoadsHub()
    {
        var fader = Fader();
        var o = Obj("cam");
        var cam = o.AddComponent<cameraOptiosScreen>();
        cam.fader = fader;
        var spots = new[] { Obj("p1"), Obj("p2"), Obj("p3"), Obj("p4") };
        // Places p1 to p4 at (100,0,-10), (200,1,-10), (300,2,-10) and (400,3,-10), so each move
        // lands on a distinct spot.
        for (int i = 0; i < 4; i++) spots[i].transform.position = new Vector3(100 * (i + 1), i, -10);
        (cam.camPos1, cam.camPos2, cam.camPos3, cam.camPos4) = (spots[0], spots[1], spots[2], spots[3]);
        cam.sync1 = Obj("sync1", active: false);
        cam.sync2 = Obj("sync2");
        cam.sync3 = Obj("sync3");
        // Starting up plays fadeIn once.
        Engine.Step(0.02f);
        Assert.Equal(1, Played(fader, "fadeIn"));

        // A position message plays fadeOut at once but moves the camera later. It is still at the
        // origin after 0.46 s and at p1 after 0.52 s, when fadeIn plays again.
        o.SendMessage("pos1");
        Assert.Equal(1, Played(fader, "fadeOut"));
        Run(0.46f);
        Assert.Equal(Vector3.zero, o.transform.position);
        Run(0.06f);
        Assert.Equal(spots[0].transform.position, o.transform.position);
        Assert.Equal(2, Played(fader, "fadeIn"));
        // pos1 shows sync1 and hides sync2 and sync3.
        Assert.Equal((true, false, false), (cam.sync1.activeSelf, cam.sync2.activeSelf, cam.sync3.activeSelf));
        // sync2 is turned back on so the loop can show that pos2 to pos4 leave it alone.
        cam.sync2.SetActive(true);
        for (int i = 2; i <= 4; i++)
        {
            o.SendMessage("pos" + i);
            Run(0.52f);
            Assert.Equal(spots[i - 1].transform.position, o.transform.position);
        }
        Assert.True(cam.sync2.activeSelf);
        // pos5 and pos6 have no spot object. The expected places continue p4's 100-unit X spacing
        // and keep its Y of 3 and Z of -10.
        o.SendMessage("pos5");
        Run(0.52f);
        Assert.Equal(new Vector3(500, 3, -10), o.transform.position);
        o.SendMessage("pos6");
        Run(0.52f);
        Assert.Equal(new Vector3(600, 3, -10), o.transform.position);
        // Six moves give six fadeOut plays; fadeIn has one more, from start.
        Assert.Equal((6, 7), (Played(fader, "fadeOut"), Played(fader, "fadeIn")));

        // The number after loadHub is stored as chapter at once. The -1 default then proves that 0
        // was written, not merely absent.
        o.SendMessage("loadHub2");
        Assert.Equal(2, PlayerPrefs.GetInt("chapter"));
        o.SendMessage("loadHub0");
        Assert.Equal(0, PlayerPrefs.GetInt("chapter", -1));
        // The hub loads with the same delay as a move: not yet at 0.46 s, loaded by 0.52 s.
        Run(0.46f);
        Assert.Equal("", Application.loadedLevelName);
        Run(0.06f);
        Assert.Equal("loadHub", Application.loadedLevelName);
    }

    [Fact]
    public void SkipButtonShowsAfterTwoSecondsAndSkipsOnYActionOrLowClick()
    {
        // Y can come from the keyboard key or from the pad's Action4 button.
        Action key = () => Input.SetKey(KeyCode.Y, true), pad = () => InputManager.ActiveDevice.Action4.SetPressed(true);
        // Cases: key press, pad press, a click at y 100 and a click at y 500. Only the high click
        // fails to skip.
        foreach (var (press, y, skips) in new[] { (key, -1, true), (pad, -1, true), (null, 100, true), (null, 500, false) })
        {
            Engine.Reset();
            // The skip path needs this named object, with a camera component and its own fader,
            // present in the scene.
            var menu = Obj("MenubuttonScrips");
            menu.AddComponent<cameraOptiosScreen>().fader = Fader();
            var o = Obj("skip", active: false);
            var button = o.AddComponent<skipButton>();
            button.skipArt = Obj("skipArt", active: false);
            o.SetActive(true);
            // The art is hidden through 1.96 s and shown by 2.06 s, so it appears at about two
            // seconds.
            Run(1.96f);
            Assert.False(button.skipArt.activeSelf);
            Run(0.1f);
            Assert.True(button.skipArt.activeSelf);
            if (press != null) press();
            else
            {
                // Unity's mouse position counts pixels from the bottom-left corner, so y 100 is
                // near the bottom. The button is held for one step, then released.
                Input.mousePosition = new Vector3(600, y);
                Input.SetMouseButton(0, true);
                Engine.Step(0.02f);
                Input.SetMouseButton(0, false);
            }
            // One more step lets the skip act; a skip loads soundTitle, otherwise no level is
            // loaded.
            Engine.Step(0.02f);
            Assert.Equal(skips ? "soundTitle" : "", Application.loadedLevelName);
        }
    }

    [Fact]
    public void CrossPromoShowsTheDownloadedImageAndPausesUntilClosed()
    {
        // Bodies the server returns by request path: the store link, the enabled flag and an
        // image.
        var files = new Dictionary<string, byte[]> {
            ["/game.txt"] = Encoding.UTF8.GetBytes("http://store.example/game"),
            ["/game_enabled.txt"] = Encoding.UTF8.GetBytes("true"),
            ["/game.png"] = Convert.FromHexString("89504E470D0A1A0A0000000D49484452000003200000025808020000") };
        // Port 0 makes the system choose a free port. The listener is stopped at once so
        // HttpListener can bind that port.
        var port = new TcpListener(IPAddress.Loopback, 0);
        port.Start();
        string root = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/";
        port.Stop();
        using var server = new HttpListener();
        server.Prefixes.Add(root);
        server.Start();
        // Answers one request at a time: a known path gets its bytes, anything else gets 404. When
        // the using block disposes the listener, GetContext throws and the loop ends.
        Task.Run(() =>
        {
            while (server.IsListening)
            {
                try
                {
                    var c = server.GetContext();
                    if (files.TryGetValue(c.Request.Url.AbsolutePath, out var body)) c.Response.OutputStream.Write(body);
                    else c.Response.StatusCode = 404;
                    c.Response.Close();
                }
                catch (Exception) { return; }
            }
        });

        // The moreApps message is passed on to the object with this name, so its Listener records
        // it.
        var ads = Obj("Chartboost").AddComponent<Listener>();
        // Points the three URLs at the local server, starts the music and activates the promo. It
        // then steps the engine, sleeping 5 ms between steps, until the pop-up shows or wait
        // milliseconds pass, because the downloads finish in real time, not engine time.
        crossPromo Promo(string image, int wait)
        {
            var o = Obj("promo", active: false);
            var promo = o.AddComponent<crossPromo>();
            (promo.url, promo.enabledURL, promo.iurl) = (root + "game.txt", root + "game_enabled.txt", root + image);
            promo.setUpHolder = Obj("popUp", active: false);
            promo.mainImage = Obj("image").AddComponent<Image>();
            promo.Music = o.AddComponent<AudioSource>();
            promo.Music.Play();
            promo.CrossEnabled = promo.supportAds = true;
            o.SetActive(true);
            for (var clock = Stopwatch.StartNew(); !promo.setUpHolder.activeSelf && clock.ElapsedMilliseconds < wait; Thread.Sleep(5))
                Engine.Step(0.02f);
            return promo;
        }
        // An image that isn't served: no pop-up, play and music go on.
        var missing = Promo("missing.png", 1000);
        // With the image answered by 404, the pop-up never opens within a second, time keeps
        // running at 1 and the music keeps playing.
        Assert.Equal((false, 1f, true), (missing.setUpHolder.activeSelf, Time.timeScale, missing.Music.isPlaying));
        // Allows up to ten seconds for the served image to arrive and open the pop-up.
        var promo = Promo("game.png", 10000);
        var o = promo.gameObject;

        Assert.True(promo.setUpHolder.activeSelf);
        // Opening the pop-up pauses the game through timeScale 0 and stops the music.
        Assert.Equal(0, Time.timeScale);
        Assert.False(promo.Music.isPlaying);
        // The sprite is built from the downloaded bytes, and the test expects an 800 by 600
        // texture.
        Assert.Equal((800, 600), (promo.mainImage.sprite.texture.width, promo.mainImage.sprite.texture.height));
        // close restores time and music and hides the pop-up.
        o.SendMessage("close");
        Assert.Equal((1f, true, false), (Time.timeScale, promo.Music.isPlaying, promo.setUpHolder.activeSelf));
        // Pausing and silencing by hand again shows that OpenURL also restores both.
        Time.timeScale = 0;
        promo.Music.Stop();
        o.SendMessage("OpenURL");
        Assert.Equal((1f, true), (Time.timeScale, promo.Music.isPlaying));
        // OpenURL opens the address read from game.txt.
        Assert.Equal("http://store.example/game", Application.openedURL);
        o.SendMessage("CM");
        // CM opens a fixed address rather than a downloaded one.
        Assert.Equal("http://studio.example/other-games/", Application.openedURL);
        o.SendMessage("moreApps");
        Assert.Equal(new[] { "moreApps" }, ads.heard);
    }

    [Fact]
    public void RatePromptAsksThreeSecondsInOnceLevelTwoIsBeaten()
    {
        // Output is captured to find the component's log line; finally puts the old writer back
        // even when an assert fails.
        var was = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            // With highestBeat at 1, nothing is logged even after 3.1 s.
            PlayerPrefs.SetInt("highestBeat", 1);
            Obj("rate1").AddComponent<rateApp>();
            Run(3.1f);
            Assert.DoesNotContain("rate app started", log.ToString());
            // At 2, the prompt starts between 2.9 and 3.1 s after the component is added.
            PlayerPrefs.SetInt("highestBeat", 2);
            Obj("rate2").AddComponent<rateApp>();
            Run(2.9f);
            Assert.DoesNotContain("rate app started", log.ToString());
            Run(0.2f);
            Assert.Contains("rate app started", log.ToString());
        }
        finally { Console.SetOut(was); }
    }
}
