/*
 * Drives level scripts through short simulated runs and checks what they leave in saved prefs,
 * animations, positions and sounds. LevelScene builds each scene piece: Place makes an inactive
 * art object with a trigger box, adds the script, lets the test set fields, has Wire fill every
 * remaining public field, and only then activates the object, so the script starts with everything
 * assigned. Leave moves a body back out of a trigger, Run advances time, and each test asserts the
 * expected state at points along that timeline. Wire names each object it makes as the type name,
 * a dot and the field name, which is how tests find spawned clones.
 */
using System;
using UnityEngine;
using Xunit;

// Scene-building shared by the level and baddie tests.
public abstract class LevelScene : Scene
{
    protected static projectileTurret Turret(string name = "turret")
    {
        // The shot prefab carries a Rigidbody because projectile takes one. The sound sits on the
        // turret object, so tests can count shootSound plays.
        var t = Obj(name).AddComponent<projectileTurret>();
        (t.projectile, t.shootSound) = (Prefab("shot", o => o.AddComponent<Rigidbody>()).GetComponent<Rigidbody>(), t.gameObject.AddComponent<AudioSource>());
        return t;
    }

    // Fills unset fields as a scene would: art with the tweens played on it, sounds, clips, turrets.
    protected static T Wire<T>(T m) where T : Component
    {
        // GetFields returns only public fields, so private state is never touched. A field that is
        // already set, by a test's callback or by the script itself, is kept because of the null
        // check.
        foreach (var f in m.GetType().GetFields())
        {
            Type t = f.FieldType;
            // For example bossDoor.keyPoof, so a clone of that art can later be found as
            // bossDoor.keyPoof(Clone).
            string name = m.GetType().Name + "." + f.Name;
            if (f.GetValue(m) != null) continue;
            // Game scripts, being MonoBehaviours, are never created here. Only built-in Behaviours
            // such as AudioSource or Animation, and ParticleSystem, which is not a Behaviour, are
            // added on a fresh object. GameObject arrays become empty instead of null.
            if (t == typeof(GameObject)) f.SetValue(m, Tweened(Art(name)));
            else if (t == typeof(GameObject[])) f.SetValue(m, new GameObject[0]);
            else if (t == typeof(projectileTurret)) f.SetValue(m, Turret(name));
            else if (t == typeof(ParticleSystem) || typeof(Behaviour).IsAssignableFrom(t) && !typeof(MonoBehaviour).IsAssignableFrom(t))
                f.SetValue(m, Obj(name).AddComponent(t));
        }
        return m;
    }

    protected static GameObject Tweened(GameObject o)
    {
        // Registers every clip name a level script may play on this art, so whichever one it plays
        // can be counted with Played.
        foreach (var n in "shrink faceRight faceLeft bossJump bossLand fly pipeUp buzz facePlayer far reset still spin keyMove up attack goleft turn moveout leave moveBack moveDown gone mushpop sink moveUp pop turnRight turnLeft".Split(' ')) Tween(o, n);
        o.AddComponent<ParticleEmitter>();
        return o;
    }

    // A wired trigger box at x; a tagged one moves, as baddies do, with a kinematic body.
    protected static T Place<T>(float x, Action<T> set = null, string tag = null) where T : MonoBehaviour
    {
        // The object starts inactive so the added script does not wake before set and Wire have
        // filled its fields. Activating it at the end runs its startup with everything assigned.
        var o = Tweened(Art(typeof(T).Name, active: false));
        // y is 1 and z is 0, so Place<ballOfDeath>(20) sits at (20, 1, 0), the spot where its boom
        // effect is expected later.
        o.transform.position = new Vector3(x, 1, 0);
        Box(o, Vector3.one);
        // Trigger events need a Rigidbody on one side. A kinematic one lets a tagged mover report
        // contacts without physics pushing it.
        if (tag != null) (o.tag, o.AddComponent<Rigidbody>().isKinematic) = (tag, true);
        var t = o.AddComponent<T>();
        set?.Invoke(t);
        // Wire runs after set, so fields given in set are not overwritten.
        Wire(t).gameObject.SetActive(true);
        return t;
    }

    protected static void Leave(Component who)
    {
        // Moves the body to (0, 1, 0) and steps one frame so the trigger exit fires. This relies
        // on the trigger being well away from x 0, as at x 5 or more, because a unit box placed at
        // 0 would still contain that point.
        who.transform.position = Vector3.up;
        Run(0.02f);
    }
}

public class LevelTests : LevelScene
{
    [Fact]
    public void ClosingDoorSavesReturnsToOverworldAndChapterTotals()
    {
        PlayerPrefs.SetString("player", "p1");
        PlayerPrefs.SetString("gotoLevel", "3");
        // The p1 prefix marks per-slot keys. The preset values let the later asserts show what
        // closing the door keeps, adds or overwrites.
        foreach (var (key, points) in new[] { ("p1pointscore3", 500), ("p1totalClips", 4), ("highestBeat", 2), ("pointscore6", 20), ("pointscore22", 3), ("pointscore-100", 100) })
            PlayerPrefs.SetInt(key, points);
        var p = Player();
        (p.scoring.score, p.scoring.clips, p.scoring.newClips) = (300, 2, 1);
        var door = Place<bossDoor>(5, d => d.close = true);
        Enter(p, door);
        // Nothing is saved while the close clip is still playing.
        Assert.True(door.animationTarget.IsPlaying("close") && !PlayerPrefs.HasKey("pointscore3"));
        Run(0.52f);
        // After 0.52 s the stored p1pointscore3 of 500 is kept over the run's 300, pointscore3
        // takes 300, and p1clipsLevel3 takes the 2 clips. p1totalClips goes from 4 plus newClips 1
        // to 5, and highestBeat rises from 2 to level 3.
        Assert.Equal((false, 500, 300, 2, 5, 3, "3"), (p.mainChar.activeSelf, PlayerPrefs.GetInt("p1pointscore3"), PlayerPrefs.GetInt("pointscore3"),
            PlayerPrefs.GetInt("p1clipsLevel3"), PlayerPrefs.GetInt("p1totalClips"), PlayerPrefs.GetInt("highestBeat"), PlayerPrefs.GetString("p1justBeat")));
        Run(4.1f);
        // Before levelLoad is loaded, gotoLevel is reset to 000 and overworld is set to 1.
        Assert.Equal(("levelLoad", 1, "000"), (Application.loadedLevelName, PlayerPrefs.GetInt("overworld"), PlayerPrefs.GetString("gotoLevel")));
        var s = Obj("scores").AddComponent<scoreSaver>();
        Run(0.02f);
        // cCombined is the sum of the four chapter values: 300 + 20 + 3 + 100 = 423.
        Assert.Equal((300, 20, 3, 100, 423), (s.c1, s.c2, s.vday, s.oct, s.cCombined));
    }

    [Fact]
    public void KeyDoorsOpenAndRaiseSteps()
    {
        var p = Player();
        var door = Place<bossDoor>(5, d => d.key = true);
        var space = Place<bossDoor>(-5, d => d.spaceKey = true);
        Enter(p, door);
        // A destroyed component compares equal to null in Unity while its fields stay readable, so
        // door == null shows the door removed itself after opening.
        Assert.True(door.animationTarget.IsPlaying("open") && door == null && !door.blocker.activeSelf && GameObject.Find("bossDoor.keyPoof(Clone)") != null);
        Enter(p, space);
        // step3 is still reachable after the space door is gone. The player stays frozen for about
        // 3.5 s while the step rises.
        Assert.True(space == null && p.noMoving && Played(space.step3, "moveUp") == 1);
        Run(3.52f);
        Assert.False(p.noMoving);
    }

    [Fact]
    public void EndTriggerThenLevelCompleteAndFireworks()
    {
        var p = Player();
        var end = Place<beatLevel>(5, b => b.fireworks = Obj("fireworks", active: false));
        var music = Obj("gameMusic");
        Enter(p, end);
        Run(2.02f);
        // Two seconds after entering, the end clip has finished and the main character is hidden,
        // waiting for endLevel.
        Assert.False(end.animationTarget.IsPlaying("Take 001") || p.mainChar.activeSelf);
        end.SendMessage("endLevel");
        Run(0.02f);
        Assert.True(music == null && p.mainChar.activeSelf && !p.canControl && p.beatLevelSound.isPlaying);
        Run(3.6f);
        // At 3.6 s the camera targets stagePos and the fireworks are still off; they come on about
        // 2 s later.
        Assert.True(p.endGuy.activeSelf && !p.mainChar.activeSelf && Played(p.gameObject, "endMove") == 1 && !end.fireworks.activeSelf && p.cameraScript.target == p.cameraScript.stagePos.transform);
        Run(2.05f);
        Assert.True(end.fireworks.activeSelf && p.animationGuy.IsPlaying("run"));
    }

    // A two-way fading portal, or a one-way space warp.
    static Twowayportal Portal(bool space)
    {
        var t = Obj("portal").AddComponent<Twowayportal>();
        (t.space, t.needsFade, t.twoWay, t.pointA, t.pointB) = (space, !space, !space, Obj("A"), Obj("B"));
        t.pointA.transform.position = new Vector3(-10, 1, -2.9f);
        t.pointB.transform.position = new Vector3(30, 1, 2.9f);
        return t;
    }

    [Fact]
    public void PortalsAndFades()
    {
        var p = Player();
        var screen = Art("Fader");
        screen.AddComponent<FadeLogic>();
        Tween(screen, "quickFadeOut");
        Tween(screen, "quickFadeIn");
        var portal = Portal(false);
        var warp = Portal(true);
        // additionalTtime is set only on the fading portal.
        portal.additionalTtime = 0.5f;
        Run(1.1f);
        portal.SendMessage("portDude", 1);
        Assert.True(p.noMoving && Played(screen, "quickFadeOut") == 1 && !warp.pointB.activeSelf);
        Run(1.02f);
        // Port 1 lands exactly on pointB at (30, 1, 2.9) with zpos 2, and the fade-in has played
        // once within a second.
        Assert.Equal((new Vector3(30, 1, 2.9f), 2, 1), (p.transform.position, p.zpos, Played(screen, "quickFadeIn")));
        portal.SendMessage("portDude", 2);
        Run(2.7f);
        // A second port before resetPorts leaves the player at x 30, so the portal must be reset
        // before it carries the player again. By now the player can move and the fader is hidden.
        Assert.Equal((30f, false, false), (p.transform.position.x, p.noMoving, screen.GetComponent<Renderer>().enabled));
        portal.SendMessage("resetPorts");
        Run(1.02f);
        portal.SendMessage("portDude", 2);
        Run(2.1f);
        // After the reset, port 2 goes to pointA: x -10 and zpos -2.
        Assert.Equal((-10, -2), (p.transform.position.x, p.zpos));
        warp.SendMessage("portDude", 1);
        Run(1.4f);
        // The warp plays spaceParts first and holds the player at x -10 for at least 1.4 s. The
        // jump to 30 comes within the next 0.12 s.
        Assert.True(p.spaceParts.isPlaying && p.transform.position.x == -10);
        Run(0.12f);
        Assert.Equal(30, p.transform.position.x);
        Run(1.6f);
        Assert.False(p.spaceParts.isPlaying || p.noMoving);
    }

    [Fact]
    public void QuickSandSecretPathSnowballAndBallOfDeath()
    {
        var p = Player();
        var sand = Place<quickSandTrigger>(5);
        Enter(p, sand);
        Leave(p);
        // Entering sinks the sand once and leaving resets it once.
        Assert.Equal((1, 1), (Played(sand.quickSand, "sink"), Played(sand.quickSand, "reset")));
        var (door, pop, block) = (Obj("doorsound").AddComponent<AudioSource>(), Obj("uiPop").AddComponent<AudioSource>(), Obj("block"));
        block.transform.position = new Vector3(12, 3, 0);
        // The block sits at (12, 3, 0), apart from the path, so the twinkle check compares against
        // a position of its own.
        var path = Place<secretPath>(10, s => (s.secretBlock, s.twinkle) = (new[] { block }, Prefab("twinkle")));
        Enter(p, path);
        // Entering hides each secret block with the door sound and spawns a twinkle at the block's
        // position.
        Assert.True(door.isPlaying && !block.activeSelf && GameObject.Find("twinkle(Clone)").transform.position == block.transform.position);
        Leave(p);
        // Leaving brings the block back with the uiPop sound.
        Assert.True(pop.isPlaying && block.activeSelf);
        var snow = Place<snowballTrigger>(15, t => t.snowBall = Prefab("snowballs"));
        snow.spawnLocation.transform.position = new Vector3(25, 9, 0);
        Enter(p, snow);
        // The trigger destroys itself after one spawn, and the snowballs appear at spawnLocation
        // instead of at the trigger.
        Assert.True(snow == null && GameObject.Find("snowballs(Clone)").transform.position == new Vector3(25, 9, 0));
        Enter(p, Place<ballOfDeath>(20));
        Assert.Equal(new Vector3(20, 1, 0), GameObject.Find("ballOfDeath.boomPoof(Clone)").transform.position);
    }

    [Fact]
    public void PushAndRotatingSwitch()
    {
        var p = Player();
        var pusher = p.gameObject.AddComponent<push>();
        (pusher.canPush, pusher.pushPower) = (true, 3);
        // A tall crate beside the player with gravity off, so the only velocity it gets comes from
        // the push.
        var body = Box(Obj("crate"), new Vector3(1, 4, 1), false).gameObject.AddComponent<Rigidbody>();
        (body.useGravity, body.transform.position) = (false, new Vector3(1.2f, 2, 0));
        Run(0.1f);
        Input.SetAxisRaw("Horizontal", 1);
        Run(0.04f);
        // With pushPower 3 and input to the right, the crate's velocity is (3, 0, 0).
        Assert.Equal(new Vector3(3, 0, 0), body.velocity);
        var wheel = Obj("wheel").AddComponent<Rotater>();
        var lever = Obj("lever").AddComponent<onOff>();
        (lever.on, lever.off, lever.SwitchTarget, lever.onSpeed, lever.offSpeed) = (Obj("on"), Obj("off", active: false), wheel, 90, 30);
        Run(0.02f);
        lever.SendMessage("headBreak");
        Run(1);
        // After one second at offSpeed 30 the wheel stands at 30 degrees. Breaking the lever also
        // tags it breakBlock.
        Assert.True(lever.off.activeSelf && !lever.on.activeSelf && lever.CompareTag("breakBlock") && Math.Abs(wheel.transform.eulerAngles.z - 30) < 0.1f);
        lever.SendMessage("headBreak");
        // A second break flips the lever back on and restores rotateSpeed 90 at once.
        Assert.True(lever.on.activeSelf && !lever.off.activeSelf && wheel.rotateSpeed == 90);
    }

    [Fact]
    public void PadsAndSpawners()
    {
        var p = Player();
        var gun = Turret();
        var wep = Place<activateWep>(5, a => (a.bouncer, a.shooter) = (true, gun.gameObject));
        Enter(p, wep);
        // One entry wiggles the mushroom, fires the turret once and plays the grow sound once.
        Assert.Equal((1, 1, 1), (Played(wep.itemToWiggle, "mushpop"), gun.shootSound.playCount, wep.growSound.playCount));
        // The bomber prefab is wired with its own art child, bomb, as bombHide; that child is
        // checked later through GetChild(0).
        var bomber = Prefab("bomber", o => (o.AddComponent<Animation>().enabled, Wire(o.AddComponent<bombGuyBoss>()).bombHide) = (true, Art("bomb", o)));
        var pad = Place<bombSpawn>(10, b => (b.bouncer, b.badGuy) = (true, bomber));
        pad.spawnPoint.transform.position = new Vector3(14, 1, 0);
        Enter(p, pad);
        var guy = GameObject.Find("bomber(Clone)");
        Leave(p);
        Enter(p, pad);
        // Entering a second time after leaving spawns nothing more, since growSound still counts
        // 1.
        Assert.True(guy.transform.position == new Vector3(14, 1, 0) && pad.growSound.playCount == 1 && guy.GetComponent<Animation>().IsPlaying("run"));
        pad.SendMessage("makeTrue");
        Run(3.12f);
        // 3.12 s after makeTrue, the boom sound plays, the armed clip runs and the camera has
        // shaken once.
        Assert.True(pad.BoomSound.isPlaying && pad.canShoot && guy.GetComponent<Animation>().IsPlaying("armed") && Played(p.cam2, "Shake") == 1);
        Run(1.4f);
        Assert.False(guy.transform.GetChild(0).GetComponent<Renderer>().enabled);
        Run(0.5f);
        // The bomb hides about 1.4 s after that, and the bomber is gone 0.5 s later.
        Assert.True(guy == null);
        var auto = Obj("autoSpawn");
        (auto.transform.position, auto.transform.rotation) = (new Vector3(7, 2, 0), Quaternion.Euler(0, 90, 0));
        (auto.AddComponent<badGuySpawnAuto>().enemyToActivate, auto.AddComponent<orbLocation>().Orb) = (Prefab("walker"), Prefab("orb"));
        Run(0.02f);
        // A 90-degree turn about y points forward along +x, so the walker faces Vector3.right. The
        // orb appears exactly on the spawner.
        Assert.True(GameObject.Find("walker(Clone)").transform.forward == Vector3.right && GameObject.Find("orb(Clone)").transform.position == auto.transform.position);
    }

    [Fact]
    public void SeenTimedAndPressed()
    {
        // A camera at z -10 looking along +z sees the sign at the origin.
        Obj("cam").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
        var sign = Place<renderVisible>(0);
        Run(0.02f);
        sign.transform.position = Vector3.right * 500;
        Enter(sign, sign.itemToActivate.transform);
        Assert.Equal(2, Played(sign.itemToActivate, "pop"));
        var smoke = Obj("smoke", active: false);
        smoke.AddComponent<TimedObjectDestructor>().detachChildren = true;
        var puff = Obj("puff", smoke);
        smoke.SetActive(true);
        Run(1.02f);
        // With detachChildren set, the timed destructor removes smoke within about a second but
        // leaves its child puff alive.
        Assert.True(smoke == null && puff != null);
        var x = Obj("x").AddComponent<pressX>();
        Input.SetKey(KeyCode.JoystickButton3, true);
        Run(0.02f);
        Assert.True(x.buttonDown);
        Run(0.52f);
        // buttonDown clears by 0.54 s even though the key is still held.
        Assert.False(x.buttonDown);
    }

    [Fact]
    public void RunnerSegmentsCycle()
    {
        // Each list holds a single prefab, so every spawn of one kind gives the same clone name.
        Transform[] Segment(string name) => new[] { Prefab(name).transform };
        var r = Obj("runner").AddComponent<runnerController>();
        (r.sun4, r.entrance1, r.cave2, r.exit3) = (Segment("sun"), Segment("entrance"), Segment("cave"), Segment("exit"));
        Run(0.02f);
        // Each round of two spawns moves on to the next segment kind, placed 120 further along x
        // at height 57.
        foreach (var (name, x) in new[] { ("sun", 120), ("entrance", 240), ("cave", 360), ("exit", 480) })
        {
            r.spawn();
            Run(0.5f);
            r.spawn();
            Run(1.6f);
            Assert.Equal(new Vector3(x, 57, 0), GameObject.Find(name + "(Clone)").transform.position);
        }
        Run(13.8f);
        // By state 4 the sun clone has been destroyed and the exit clone remains.
        Assert.True(r.state == 4 && GameObject.Find("sun(Clone)") == null && GameObject.Find("exit(Clone)") != null);
    }

    [Fact]
    public void SpinningScrollingAndDragonSuitClips()
    {
        var p = Player();
        var (one, two) = (Obj("one").AddComponent<CircleRotate1>().transform, Obj("two").AddComponent<CircleRotate2>().transform);
        var spin = Obj("spinner").AddComponent<ObjectSpin>();
        (spin.transform.rotation, spin.DegreesZ) = (Quaternion.Euler(0, 0, 45), 90);
        var uv = Art("water").AddComponent<UVScrollerAnimation>();
        var belt = Art("belt").AddComponent<MaterialAnimation2>();
        (belt.u, belt.v, belt.scrollSpeed) = (true, true, -0.5f);
        var suit = Place<DragonSuitAnim>(0, s => s.character = p.GetComponent<CharacterController>());
        var clips = suit.animationTarget;
        Run(0.1f);
        // Within 0.1 s the suit plays idle and sets attack to play once.
        Assert.True(clips.IsPlaying("idle") && clips["attack"].wrapMode == WrapMode.Once);
        Input.SetAxisRaw("Horizontal", 1);
        Run(0.1f);
        Assert.True(clips.IsPlaying("walk"));
        Input.SetAxisRaw("Horizontal", -1);
        Run(0.1f);
        Input.SetAxisRaw("Horizontal", 0);
        suit.SendMessage("attack");
        Run(0.1f);
        // After the -1 input the suit faces left, so idle becomes idleleft and the shooter turns
        // to -z.
        Assert.True(clips.IsPlaying("idleleft") && clips.IsPlaying("attack") && suit.shooter.transform.forward == -Vector3.forward);
        Run(0.8f);
        Assert.False(clips.IsPlaying("attack"));
        Run(2);
        // After 3.2 s of runs in total, 48 and 6.4 degrees work out to 15 and 2 degrees per
        // second.
        Assert.Equal((48, 6.4, 288), (Math.Round(one.eulerAngles.y), Math.Round(two.eulerAngles.y, 1), Math.Round(spin.transform.eulerAngles.z)));
        Vector2 water = uv.rend.material.GetTextureOffset("_MainTex"), moved = belt.GetComponent<Renderer>().material.GetTextureOffset("_MainTex");
        // Over the same 3.2 s, water offsets of 0.032 and 0.32 work out to 0.01 and 0.1 per
        // second.
        Assert.Equal((0.032, 0.32, -0.6, -0.6), (Math.Round(water.x, 3), Math.Round(water.y, 3), Math.Round(moved.x, 3), Math.Round(moved.y, 3)));
    }
}
