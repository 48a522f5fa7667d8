// The host's part: builds one small level in code, as its scene file would hold it, plays it with
// scripted input through the stand-in engine and prints what happens.
using System;
using System.Collections.Generic;
using UnityEngine;

var roots = new List<GameObject>();

// An object as the scene holds it. Roots wait inactive until the whole level is wired, as a scene
// load wakes its objects only once every field is set.
GameObject Obj(string name, Vector3 position, GameObject parent = null, bool active = true)
{
    var o = new GameObject(name);
    if (parent == null) { o.SetActive(false); roots.Add(o); }
    else { o.transform.parent = parent.transform; o.SetActive(active); }
    o.transform.position = position;
    return o;
}

// A blank object with a renderer where the scene holds art.
GameObject Art(string name, GameObject parent, bool active = true)
{
    var o = Obj(name, parent.transform.position, parent, active);
    o.AddComponent<Renderer>();
    return o;
}

BoxCollider Box(GameObject o, Vector3 size, bool trigger = true)
{
    var b = o.AddComponent<BoxCollider>();
    b.size = size;
    b.isTrigger = trigger;
    return b;
}

// What the menus have saved by now: the slot picked on the start screen and the level the
// overworld's door opens.
PlayerPrefs.SetString("player", "player1");
PlayerPrefs.SetString("gotoLevel", "001");

// The prefab the pickups spawn their poofs from.
var poof = Engine.Prefab(new GameObject("poof"));

// The floor, its top at y 0.
Box(Obj("floor", new Vector3(15, -0.5f, 0)), new Vector3(40, 1, 10), false);

// The camera, following the player.
var cam2 = Obj("cam2", new Vector3(0, 6, -20));
var camera = cam2.AddComponent<Camera>();
var follow = cam2.AddComponent<cameraWithYoffset>();

// The player, standing on the floor.
var dude = Obj("dude", new Vector3(0, 1, 0));
dude.tag = "Player";
var pc = dude.AddComponent<PlatformController>();
var score = dude.AddComponent<scoreKeeper>();
pc.MainGravity = -10;
pc.setjumpSpeed = 20;
pc.setfallSpeed = -20;
pc.runSpeed = 14;
pc.scoring = score;
pc.cam2 = cam2;
pc.cameraScript = follow;
pc.normalCam = camera;
pc.jumpSound = dude.AddComponent<AudioSource>();
pc.animationGuy = dude.AddComponent<Animation>();
pc.boxBase = Art("boxBase", dude);
pc.guyToFlip = pc.boxBase;
pc.mainChar = Art("mainChar", pc.boxBase);
pc.footBopper = Art("footBopper", dude);
pc.headBopper = Art("headBopper", dude);
pc.dragBase = Art("dragBase", dude, false);
pc.dragon = Art("dragon", pc.dragBase);
pc.spaceGuy = Art("spaceGuy", dude, false);
pc.submarine = Art("submarine", dude, false);
pc.boxCoptor = Art("boxCoptor", dude, false);
pc.sledDude = Art("sledDude", dude, false);
pc.sledDude2 = Art("sledDude2", dude, false);
pc.cartDude = Art("cartDude", dude, false);
pc.jetpackDude = Art("jetpackDude", dude, false);
pc.endGuy = Art("endGuy", dude, false);
pc.buggy = Art("buggy", dude, false);

// The HUD on the camera: the score text and the faces.
score.scoreGUI = Obj("score", cam2.transform.position, cam2).AddComponent<TextMesh>();
score.normalFace = Art("normalFace", cam2);
score.winkFace = Art("winkFace", cam2, false);
score.omgFace = Art("omgFace", cam2, false);
score.jumpFace = Art("jumpFace", cam2, false);
follow.target = dude.transform;
follow.heightOffset = pc.cameraHeightMain;

// The touch stick: the knob on its background, and the dpad for the locked layout.
var stickObj = Obj("stick", new Vector3(-369.3f, 5, -23));
var stick = stickObj.AddComponent<Joystick3D>();
stick.bg = Art("bg", stickObj);
stick.joystick = Art("joystick", stick.bg);
Box(stick.joystick, Vector3.one);
stick.dpad = Art("dpad", stickObj);
stick.cam = camera;
stick.deadzone = new Vector2(0.1f, 0.1f);
pc.stick = stick;

// A paper clip up in the air, to be jumped for.
var clip = Obj("clip", new Vector3(6, 3.5f, 0));
clip.AddComponent<Renderer>();
Box(clip, Vector3.one);
var clipScript = clip.AddComponent<triggerpresent>();
clipScript.present = true;
clipScript.collectable = true;
clipScript.clipNumber = 1;
clipScript.thePoof = poof;
clipScript.soulPoof = poof;

// A present box on the way: ten points.
var box = Obj("presentBox", new Vector3(13, 1, 0));
Box(box, new Vector3(1, 2, 1));
var gift = box.AddComponent<present>();
gift.itemToWiggle = Art("boxArt", box);
gift.itemToWiggle.AddComponent<iTweenEvent>().tweenName = "pop";
gift.animationTarget = box.AddComponent<Animation>();
gift.growSound = box.AddComponent<AudioSource>();
gift.particlePoof = poof;
gift.OpenParts = Obj("openParts", box.transform.position, box);
gift.OpenParts.AddComponent<ParticleEmitter>();

// The checkpoint.
var checkpoint = Obj("checkpoint", new Vector3(18, 1, 0));
Box(checkpoint, new Vector3(1, 4, 10));
checkpoint.AddComponent<PlayerSpawnTrigger>();

// The closing door at the end.
var doorObj = Obj("bossDoor", new Vector3(26, 1, 0));
Box(doorObj, new Vector3(1, 4, 10));
var door = doorObj.AddComponent<bossDoor>();
door.close = true;
door.animationTarget = doorObj.AddComponent<Animation>();

foreach (var o in roots) o.SetActive(true);

// Play: walk right, jump for the clip, stop at the door, and wait for the level to end.
Console.WriteLine("level 001, player1");
int points = -1, clips = -1;
for (int frame = 1; frame <= 1000 && Application.loadedLevelName != "levelLoad"; frame++)
{
    float t = frame * 0.02f;
    Input.SetAxisRaw("Horizontal", t <= 3.25f ? 1 : 0);
    Input.SetKey(KeyCode.Space, t >= 0.4f && t < 0.6f);
    Engine.Step(0.02f);
    if (frame % 50 == 0 || score.score != points || score.clips != clips)
    {
        Vector3 p = dude.transform.position;
        Console.WriteLine($"{Time.time,5:0.00} s  x {p.x,6:0.00}  y {p.y,5:0.00}  points {score.score}  clips {score.clips}");
        points = score.score;
        clips = score.clips;
    }
}

Console.WriteLine("saved:");
foreach (var key in new[] { "player1pointscore001", "pointscore001", "player1clipsLevel001", "player1totalClips", "highestBeat", "player1clip1001", "player1beginning", "player1owPosX", "player1owPosY", "player1owPosZ", "overworld" })
    Console.WriteLine($"  {key} = {PlayerPrefs.GetInt(key)}");
foreach (var key in new[] { "player1justBeat", "onLevelName", "gotoLevel" })
    Console.WriteLine($"  {key} = {PlayerPrefs.GetString(key)}");
Console.WriteLine("level loaded: " + Application.loadedLevelName);
