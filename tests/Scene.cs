using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The base of every test: a cleared world and empty PlayerPrefs in a file of the tests' own,
/// and the few helpers that build a scene's objects the way a scene file would.
/// </summary>
public abstract class Scene : IDisposable
{
    static Scene() => Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "game-tests", "playerprefs.json"));

    protected Scene()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
    }

    public void Dispose() => Engine.Reset();

    /// <summary>An object as a scene holds it; pass active false to wire its scripts before they wake.</summary>
    protected static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.SetActive(active);
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    /// <summary>A blank object with a renderer, where the scene holds art.</summary>
    protected static GameObject Art(string name, GameObject parent = null, bool active = true)
    {
        var o = Obj(name, parent, active);
        o.AddComponent<Renderer>();
        return o;
    }

    /// <summary>A named iTween event on the object, as the scene puts it there.</summary>
    protected static iTweenEvent Tween(GameObject o, string name)
    {
        var e = o.AddComponent<iTweenEvent>();
        e.tweenName = name;
        return e;
    }

    /// <summary>An inactive template for Instantiate, built by build before it is stored.</summary>
    protected static GameObject Prefab(string name, Action<GameObject> build = null)
    {
        var o = Obj(name, active: false);
        build?.Invoke(o);
        return Engine.Prefab(o);
    }

    /// <summary>The trigger has started, as a scene's have, when who comes in.</summary>
    protected static void Enter(Component who, Component where)
    {
        Run(0.02f);
        who.transform.position = where.transform.position;
        Run(0.02f);
    }

    protected static int Played(GameObject o, string name) => iTweenEvent.GetEvent(o, name).playCount;

    /// <summary>Runs frames of 1/50 s for the given time.</summary>
    protected static void Run(float seconds, float frame = 0.02f)
    {
        for (float t = 0; t < seconds - 1e-4f; t += frame) Engine.Step(frame);
    }

    /// <summary>
    /// A level's player "dude" (PlatformController, scoreKeeper) standing on a floor whose top is at
    /// y 0, with the level camera "cam2" and the touch stick, every field wired as a level scene
    /// holds it: blank art for the forms and HUD, the named tweens the scripts play.
    /// </summary>
    protected static PlatformController Player()
    {
        Box(Obj("floor"), new Vector3(400, 1, 40), false).transform.position = new Vector3(0, -0.5f, 0);
        var cam2 = Obj("cam2", active: false);
        cam2.transform.position = new Vector3(0, 6, -20);
        var camera = cam2.AddComponent<Camera>();
        var follow = cam2.AddComponent<cameraWithYoffset>();
        Tween(cam2, "Shake");
        Tween(cam2, "pipeShake");
        var framings = new[] { "platform1", "platform2", "platform3", "bossPos", "keyPos", "boss4Pos", "stagePos", "beat1Pos", "beat2Pos", "beat3Pos", "beat4Pos", "spaceBossPos" };
        for (int i = 0; i < framings.Length; i++)
        {
            var o = Obj(framings[i]);
            o.transform.position = new Vector3(100 + 10 * i, 10, 0);
            typeof(cameraWithYoffset).GetField(framings[i]).SetValue(follow, o);
        }
        var dude = Obj("dude", active: false, tag: "Player");
        dude.transform.position = new Vector3(0, 1, 0);
        var p = dude.AddComponent<PlatformController>();
        var score = p.scoring = dude.AddComponent<scoreKeeper>();
        p.MainGravity = -10;
        p.setjumpSpeed = 20;
        p.setfallSpeed = -20;
        p.runSpeed = 14;
        p.dragonJump = 30;
        p.cam2 = cam2;
        p.cameraScript = follow;
        p.normalCam = camera;
        p.animationGuy = dude.AddComponent<Animation>();
        p.spaceParts = dude.AddComponent<ParticleSystem>();
        foreach (var f in new[] { "jumpSound", "jumpSoundDragon", "boostSound", "boostClip", "beatLevelSound", "warpSound" })
            typeof(PlatformController).GetField(f).SetValue(p, dude.AddComponent<AudioSource>());
        foreach (var f in new[] { "GPBGnorm", "GPBGsub", "GPBGspace", "GPBGSky" })
            typeof(PlatformController).GetField(f).SetValue(p, new Texture2D(1, 1) { name = f });
        var shown = new[] { "boxBase", "dragBase", "footBopper", "headBopper", "hudLeft", "hudRight", "letterbox", "GPbackground" };
        foreach (var f in shown.Concat(new[] { "spaceGuy", "submarine", "boxCoptor", "sledDude", "sledDude2", "cartDude", "jetpackDude", "endGuy", "buggy", "shootButton", "fuelParent", "sledCam" }))
            typeof(PlatformController).GetField(f).SetValue(p, Art(f, dude, shown.Contains(f)));
        p.letterbox.GetComponent<Renderer>().enabled = false;
        p.guyToFlip = p.boxBase;
        p.mainChar = Art("mainChar", p.boxBase);
        p.dragon = Art("dragon", p.dragBase);
        p.fuelbar = Art("fuelbar", p.fuelParent);
        p.jetflames = p.jetpackDude.AddComponent<ParticleSystem>();
        Tween(p.boxBase, "flip");
        Tween(p.mainChar, "pop");
        Tween(p.buggy, "spin");
        foreach (var t in new[] { "turnToStage", "endMove", "moveRight", "turnRight", "moveLeft", "turnLeft" }) Tween(dude, t);
        score.scoreGUI = Obj("score", cam2).AddComponent<TextMesh>();
        score.normalFace = Art("normalFace", cam2);
        score.winkFace = Art("winkFace", cam2, false);
        score.omgFace = Art("omgFace", cam2, false);
        score.jumpFace = Art("jumpFace", cam2, false);
        // The touch stick on the HUD camera, far off to the left; the dpad for the locked layout.
        var stickObj = Obj("stick", active: false);
        var stick = p.stick = stickObj.AddComponent<Joystick3D>();
        stick.bg = Art("bg", stickObj);
        stick.joystick = Art("joystick", stick.bg);
        Box(stick.joystick, Vector3.one);
        stick.dpad = Art("dpad", stickObj);
        stick.dpad.transform.position = new Vector3(-372, 3, -23);
        var hudCam = Obj("hudCam");
        hudCam.transform.position = new Vector3(-369.3f, 5, -25);
        stick.cam = hudCam.AddComponent<Camera>();
        stick.deadzone = new Vector2(0.1f, 0.1f);
        foreach (var o in new[] { cam2, dude, stickObj }) o.SetActive(true);
        return p;
    }

    /// <summary>A trigger box or a solid box at a place.</summary>
    protected static BoxCollider Box(GameObject o, Vector3 size, bool trigger = true)
    {
        var b = o.AddComponent<BoxCollider>();
        b.size = size;
        b.isTrigger = trigger;
        return b;
    }
}
