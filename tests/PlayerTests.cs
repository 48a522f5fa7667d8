/*
 * Drives a player built by the scene base through input, pickups, damage, cameras and cutscenes,
 * then checks positions, flags, counters and saved prefs after fixed spans of simulated time. Each
 * test sets keys, axes, gamepad buttons or touches, calls Run for a number of seconds, and asserts
 * on the player's fields. Form changes go through the player's powerUp coroutine or through
 * triggerpresent pickups entered with Enter. Prefs such as "controls", "currency" and the clip
 * keys are written before Player() or before a component is re-enabled, so they are in place when
 * the components read them.
 */
using System;
using InControl;
using UnityEngine;
using Xunit;

public class PlayerTests : Scene
{
    // A pickup or trigger where the player can walk into it, on the floor at x.
    static T Place<T>(float x, Action<T> set = null) where T : MonoBehaviour
    {
        // The object is named after the component type, so a lookup by name such as "boomSound"
        // style finds it predictably.
        var o = Art(typeof(T).Name);
        // Height 1 is the floor height the player settles at (see RunAndJump), so the player can
        // walk into the object without jumping.
        o.transform.position = new Vector3(x, 1, 0);
        Box(o, Vector3.one);
        var t = o.AddComponent<T>();
        // The optional setup runs after AddComponent, so fields set here are assigned after the
        // component's Awake but before its Start.
        set?.Invoke(t);
        return t;
    }

    static triggerpresent Pickup(float x, Action<triggerpresent> set) => Place<triggerpresent>(x, t =>
    {
        // Both poof fields share one prefab, so a test can look for a single "poof(Clone)"
        // whichever effect the pickup spawns.
        t.thePoof = t.soulPoof = Prefab("poof");
        set(t);
    });

    /// <summary>
    /// Compares by distance, not per axis: a 0.01 tolerance on the whole offset vector.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);

    static Touch Finger(float x, float y, TouchPhase phase) => new Touch { position = new Vector2(x, y), phase = phase };

    [Fact]
    public void RunAndJump()
    {
        var p = Player();
        var at = p.transform;
        // Holding the device lets later steps press buttons and move sticks on the same object the
        // player reads.
        var pad = InputManager.ActiveDevice;
        at.position = new Vector3(0, 4, 3);
        Run(1);
        // Starting at y 4, the player falls onto the floor and rests at height 1 within a second.
        Assert.Equal(1, at.position.y, 2);
        Input.SetAxisRaw("Horizontal", 1);
        Run(1);
        // One second of walking right moves 8 units, so walking speed is 8 per second.
        Assert.Equal(8, at.position.x, 2);
        Assert.Equal(0, p.facing);
        // Shift runs: x goes from 8 to 22, so running speed is 14 per second.
        Input.SetKey(KeyCode.LeftShift, true);
        Run(1);
        Assert.Equal(22, at.position.x, 2);
        Input.SetKey(KeyCode.LeftShift, false);
        Input.SetAxisRaw("Horizontal", 0);
        // With keyboard input cleared, the pad stick left plus Action3 held moves 14 back, from 22
        // to 8, so Action3 runs like Shift.
        pad.LeftStickX = -1;
        pad.Action3.SetPressed(true);
        Run(1);
        Assert.Equal(8, at.position.x, 2);
        pad.LeftStickX = 0;
        // zposSpawnSet moves the player to depth 2 from the starting depth 3, checked mid-jump.
        p.SendMessage("zposSpawnSet", 2);
        Input.SetKey(KeyCode.Space, true);
        Run(0.1f);
        Assert.True(at.position.y > 1.5f && p.isJumping);
        Assert.Equal(2, at.position.z);
        // The first Action1 press in the air plays the flip once and switches the face art to the
        // jump face.
        pad.Action1.SetPressed(true);
        Run(0.02f);
        Assert.Equal(1, Played(p.boxBase, "flip"));
        Assert.True(p.scoring.jumpFace.activeSelf && !p.scoring.normalFace.activeSelf);
        pad.Action1.SetPressed(false);
        Run(0.02f);
        // A second press after release in the same jump plays no second flip; the jump sound count
        // of 2 covers the Space jump and the first air press only.
        pad.Action1.SetPressed(true);
        Run(0.02f);
        Assert.Equal(1, Played(p.boxBase, "flip"));
        Assert.Equal(2, p.jumpSound.playCount);
        Run(2);
        Assert.Equal(1, at.position.y, 2);
    }

    [Fact]
    public void JumpRulesByForm()
    {
        var p = Player();
        Run(0.02f);
        // In form 4 the player keeps heading right at 12 per second even with left held, so x ends
        // at 12 after one second.
        p.StartCoroutine(p.powerUp(4));
        Input.SetAxisRaw("Horizontal", -1);
        Run(1);
        Assert.Equal(12, p.transform.position.x, 1);
        Input.SetKey(KeyCode.Space, true);
        // Space is released and pressed again while airborne; the jump sound count stays 1, so no
        // second jump is allowed in this form.
        Run(0.1f);
        Input.SetKey(KeyCode.Space, false);
        Run(0.02f);
        Input.SetKey(KeyCode.Space, true);
        Run(0.02f);
        Assert.Equal(1, p.jumpSound.playCount);
        Input.SetKey(KeyCode.Space, false);
        // Form 3 is entered while left is still held.
        p.StartCoroutine(p.powerUp(3));
        Run(1);
        var at = p.transform.position;
        Input.SetAxisRaw("Vertical", 1);
        Input.SetKey(KeyCode.Space, true);
        Run(0.5f);
        Assert.Equal(1, p.jumpSound.playCount);
        // With left, up and Space held for half a second, the player moves 4 left and 4 up, 8 per
        // second on each axis, and plays no jump sound.
        Near(at + new Vector3(-4, 4, 0), p.transform.position);
    }

    [Fact]
    public void TouchStick()
    {
        var p = Player();
        var s = p.stick;
        var knob = s.joystick.transform;
        Run(0.02f);
        Assert.False(s.locked || s.dpad.GetComponent<Renderer>().enabled);
        // A touch that begins moves the stick background under the finger, at depth 1 in world
        // space.
        Input.SetTouches(Finger(200, 300, TouchPhase.Began));
        Run(0.02f);
        Assert.Equal(s.cam.ScreenToWorldPoint(new Vector3(200, 300, 1)), s.bg.transform.position);
        // Dragging 200 pixels right gives full deflection of 1 on x.
        Input.SetTouches(Finger(400, 300, TouchPhase.Moved));
        Run(1);
        Assert.Equal(1, s.position.x);
        // One second at full deflection moves about 14 units, the running speed; the lower bound
        // allows for the start-up frame.
        Assert.InRange(p.transform.position.x, 13.5f, 14.01f);
        // Offset 30 right and 100 up from the start point gives x snapped to 0 and y 0.289.
        Input.SetTouches(Finger(230, 400, TouchPhase.Moved));
        Run(0.02f);
        Assert.Equal(0, s.position.x);
        Assert.Equal(0.289f, s.position.y, 3);
        // A finger far outside the stick clamps the knob to the stick radius.
        Input.SetTouches(Finger(1200, 300, TouchPhase.Moved));
        Run(0.02f);
        Assert.Equal(s.radius, knob.localPosition.magnitude, 3);
        // Lifting the finger clears the tracked finger id to -1 and returns x to 0.
        Input.SetTouches(Finger(1200, 300, TouchPhase.Ended));
        Run(0.02f);
        Assert.Equal((-1, 0f), (s.lastfingerid, s.position.x));
        // Re-enabling the stick object makes it read "controls" again; value 1 selects the locked
        // mode with the dpad shown.
        PlayerPrefs.SetInt("controls", 1);
        s.gameObject.SetActive(false);
        s.gameObject.SetActive(true);
        Input.SetTouches(Finger(200, 300, TouchPhase.Began));
        Run(0.02f);
        Assert.True(s.locked && s.dpad.GetComponent<Renderer>().enabled);
        // In locked mode the background stays at the dpad position instead of following the touch.
        Assert.Equal(s.dpad.transform.position, s.bg.transform.position);
    }

    [Fact]
    public void FormsFromPickups()
    {
        var p = Player();
        var cam = p.cameraScript;
        var texture = p.GPbackground.GetComponent<Renderer>().material;
        Run(0.02f);
        // Submarine form: gravity off, player type 2, taller camera offset 7, submarine background
        // texture, shoot button shown, and the main character and head bopper hidden.
        Enter(p, Pickup(10, t => t.submarine = true));
        Run(0.2f);
        Assert.True(p.submarine.activeSelf && p.shootButton.activeSelf && p.coptor && !p.mainChar.activeInHierarchy && !p.headBopper.activeSelf);
        Assert.Equal((0f, 2, 7), (Physics.gravity.y, p.playerType, cam.heightOffset));
        Assert.Same(p.GPBGsub, texture.mainTexture);
        // Coptor form replaces the submarine, sets gravity -8 and thrust 15, and enables jetting.
        Enter(p, Pickup(20, t => t.coptor = true));
        Assert.True(p.boxCoptor.activeSelf && !p.submarine.activeSelf && p.canJet && !p.coptor);
        Assert.Equal((-8f, 15f), (Physics.gravity.y, p.thrust));
        var sled = Pickup(30, t => t.sled = true);
        Enter(p, sled);
        Assert.True(p.sledDude.activeSelf && p.runnerStyle);
        // Sled form: gravity -20, jump speed 39 and a forward runner speed of 12.
        Assert.Equal((-20f, 39, 12), (Physics.gravity.y, p.jumpSpeed, p.runnerModeSpeed));
        Run(0.5f);
        // Half a second at 12 per second is 6 units, taking the player from the sled's x of 30 to
        // about 36.
        Assert.Equal(36.24f, p.transform.position.x, 2);
        // Unity's null comparison is true for a destroyed object, so this checks that the pickup
        // removed itself.
        Assert.True(sled == null);
        Enter(p, Pickup(50, t => t.dragonCustume = true));
        Assert.True(p.dragon.activeInHierarchy && !p.sledDude.activeSelf);
        // Dragon form: gravity -30, jump speed 30 and horizontal camera offset 15; flips now act
        // on the dragon base.
        Assert.Equal((-30f, 30, 15), (Physics.gravity.y, p.jumpSpeed, cam.horOffset));
        Assert.Same(p.dragBase, p.guyToFlip);
        Enter(p, Pickup(60, t => t.powerDown = true));
        // powerDown restores the main character, ends runner mode, sets gravity -10 and camera
        // height 5, and flags isChanging while the exit hop runs.
        Assert.True(p.mainChar.activeSelf && !p.dragon.activeSelf && p.isChanging && !p.runnerStyle);
        Assert.Equal((-10f, 5), (Physics.gravity.y, cam.heightOffset));
        // StartCoroutine runs up to the first yield at once, yet no space form appears while the
        // change begun by powerDown is still under way.
        p.StartCoroutine(p.powerUp(2));
        Assert.False(p.spaceGuy.activeSelf);
        Run(2);
        // Landed from the exit hop, a jump rises as high as a plain one.
        Input.SetKey(KeyCode.Space, true);
        Run(0.5f);
        Input.SetKey(KeyCode.Space, false);
        Assert.InRange(p.transform.position.y, 3, 4);
        // After two seconds the change has finished, so the same call now swaps to the space form
        // at once, with its own background texture.
        p.StartCoroutine(p.powerUp(2));
        Assert.True(p.spaceGuy.activeSelf && p.shootButton.activeSelf && !p.mainChar.activeSelf);
        Assert.Same(p.GPBGspace, texture.mainTexture);
    }

    [Fact]
    public void EveryPowerUpType()
    {
        var p = Player();
        var cam = p.cameraScript;
        Run(0.02f);
        void To(int type)
        {
            // Each form starts from the same airborne point, so gravity and landing differ only by
            // form.
            p.transform.position = new Vector3(0, 3, 0);
            p.StartCoroutine(p.powerUp(type));
            // 2.1 seconds covers the form change delay before the next assertions.
            Run(2.1f);
        }
        To(5);
        Assert.True(p.sledDude2.activeSelf && p.runnerStyle);
        // Form 5 is a second sled with camera height 3 and gravity -10, not the -20 of the sled
        // pickup.
        Assert.Equal((3, 39, -10f), (cam.heightOffset, p.jumpSpeed, Physics.gravity.y));
        To(6);
        Assert.True(p.cartDude.activeSelf && !p.sledDude2.activeSelf);
        Assert.Equal((-20f, 14, 7), (Physics.gravity.y, p.runnerModeSpeed, cam.heightOffset));
        To(7);
        // Form 7 is the jetpack: runner mode ends, player type 5, jump speed 20, foot bopper and
        // shoot button shown.
        Assert.True(p.jetpackDude.activeSelf && p.footBopper.activeSelf && p.shootButton.activeSelf && !p.runnerStyle);
        Assert.Equal((5, 20), (p.playerType, p.jumpSpeed));
        To(11);
        var body = p.GetComponent<CharacterController>();
        Assert.True(p.buggy.activeSelf && !cam.followVert);
        // Form 11 widens the character controller to radius 1.8, raises its centre to 1.66, runs
        // at 17 and stops the camera following vertically.
        Assert.Equal((1.8f, 1.66f, 17, 15), (body.radius, body.center.y, p.runnerModeSpeed, cam.horOffset));
        To(10);
        Assert.True(p.headBopper.activeSelf);
        // Form 10 leaves only the head bopper; the buggy, main character, foot bopper and shoot
        // button are all hidden.
        Assert.False(p.buggy.activeSelf || p.mainChar.activeSelf || p.footBopper.activeSelf || p.shootButton.activeSelf);
    }

    [Fact]
    public void JetpackFuel()
    {
        var p = Player();
        var bar = p.fuelbar.GetComponent<Renderer>().material;
        Run(0.02f);
        p.StartCoroutine(p.powerUp(7));
        // The fuel pickup fills the tank to 100, shows the fuel bar at full width in green and
        // plays the boost sound once.
        Enter(p, Pickup(10, t => t.fuel = true));
        Assert.True(p.canJet && p.fuelParent.activeSelf);
        Assert.Equal((100f, 100f, 1), (p.jetFuel, p.fuelbar.transform.localScale.x, p.boostSound.playCount));
        Assert.Equal(Color.green, bar.color);
        Input.SetKey(KeyCode.W, true);
        Run(3);
        // Holding W for 3 seconds burns 15 fuel per second, 100 to 55.
        Assert.Equal(55, p.jetFuel, 1);
        // Bar width is fuel squared over 100: at 55 fuel it is 30.25.
        Assert.Equal(p.jetFuel * p.jetFuel / 100, p.fuelbar.transform.localScale.x, 3);
        Assert.Equal(Color.yellow, bar.color);
        Assert.True(p.jetflames.isPlaying && p.boostClip.isPlaying);
        Run(1.7f);
        // 1.7 more seconds leaves 29.5 fuel, which shows red.
        Assert.Equal(Color.red, bar.color);
        Run(2.1f);
        // 2.1 more seconds would take fuel below zero, so jetting ends and the fuel display is
        // hidden.
        Assert.False(p.canJet || p.fuelParent.activeSelf);
    }

    [Fact]
    public void HurtByBoss()
    {
        var p = Player();
        var s = p.scoring;
        s.crystals = 5;
        Run(0.02f);
        Input.SetAxisRaw("Horizontal", 1);
        // Damage 2 costs 2 crystals, 5 to 3.
        p.BroadcastMessage("ApplyDamage", 2);
        Run(0.3f);
        Assert.Equal(3, s.crystals);
        Assert.False(p.canControl || p.footBopper.activeSelf);
        Assert.True(p.transform.position.y > 1.2f);
        // While knocked back, control is off: the player rises above 1.2 and x stays at 0 although
        // right is held.
        Assert.Equal(0, p.transform.position.x, 3);
        Run(0.4f);
        // After 0.7 seconds in total control returns and the held right input moves the player
        // again.
        Assert.True(p.canControl && p.footBopper.activeSelf && p.transform.position.x > 0);
        // Checks time scale is back to normal once the hit has played out.
        Assert.Equal(1, Time.timeScale);
        s.inCin = true;
        // During a cinematic, damage is ignored and control is not taken away.
        p.BroadcastMessage("ApplyDamage", 2);
        Assert.True(p.canControl);
        s.inCin = false;
        p.BroadcastMessage("ApplyDamage", 5);
        // Damage larger than the crystals left takes them to 0, not below.
        Assert.Equal(0, s.crystals);
    }

    [Fact]
    public void HurtInForms()
    {
        var p = Player();
        // The dragon object is kept inactive while the suit is wired up, so the suit's fields are
        // set before it wakes.
        p.dragon.SetActive(false);
        var suit = p.dragon.AddComponent<DragonSuitAnim>();
        suit.charMesh = Art("mesh", p.dragon);
        suit.takeDamage = true;
        suit.animationTarget = p.dragon.AddComponent<Animation>();
        suit.character = p.GetComponent<CharacterController>();
        suit.shooter = Obj("shooter", p.dragon);
        Tween(p.dragon, "turnRight");
        Tween(p.dragon, "turnLeft");
        var mesh = suit.charMesh.GetComponent<Renderer>().material;
        p.scoring.crystals = 9;
        Run(0.02f);
        p.StartCoroutine(p.powerUp(9));
        Run(0.1f);
        p.BroadcastMessage("ApplyDamage", 2);
        p.BroadcastMessage("ApplyDamage", 2);
        // Both hits count, 9 to 5, and the mesh fades to alpha 0.3 while hurt.
        Assert.Equal((5, 0.3f), (p.scoring.crystals, mesh.color.a));
        Run(1.1f);
        // The fade wears off within 1.1 seconds.
        Assert.Equal(1, mesh.color.a);
        p.StartCoroutine(p.powerUp(11));
        Run(0.1f);
        float x = p.transform.position.x;
        p.SendMessage("buggyHit");
        // A buggy hit plays the spin animation once.
        Assert.Equal(1, Played(p.buggy, "spin"));
        Run(0.5f);
        // It costs 3 crystals, 5 to 2, and pushes the player back left.
        Assert.Equal(2, p.scoring.crystals);
        Assert.True(p.transform.position.x < x);
    }

    [Fact]
    public void Shooting()
    {
        var p = Player();
        var shot = Prefab("bullet", o => o.AddComponent<Rigidbody>()).GetComponent<Rigidbody>();
        projectileTurret Turret(GameObject form)
        {
            var t = Obj("turret", form).AddComponent<projectileTurret>();
            t.projectile = shot;
            t.shootSound = t.gameObject.AddComponent<AudioSource>();
            // Turning 90 degrees about y points each turret's forward along +x.
            t.transform.rotation = Quaternion.Euler(0, 90, 0);
            return t;
        }
        var gun = Turret(p.spaceGuy);
        var torpedo = Turret(p.submarine);
        Run(0.02f);
        p.StartCoroutine(p.powerUp(2));
        Input.SetKey(KeyCode.LeftAlt, true);
        Run(0.02f);
        // In the space form only the space gun fires; the submarine torpedo stays silent.
        Assert.Equal((1, 0), (gun.shootSound.playCount, torpedo.shootSound.playCount));
        // The shot leaves along the turret's forward at speed 10.
        Assert.Equal(new Vector3(10, 0, 0), GameObject.Find("bullet(Clone)").GetComponent<Rigidbody>().velocity);
        InputManager.ActiveDevice.RightBumper.SetPressed(true);
        Run(0.02f);
        // The right bumper and a direct Action message each fire once more, for three shots in
        // all.
        gun.SendMessage("Action");
        Assert.Equal(3, gun.shootSound.playCount);
        var cannon = Obj("cannon").AddComponent<bossCannon>();
        cannon.projectile = Prefab("cannonball", o => o.AddComponent<Rigidbody>()).GetComponent<Rigidbody>();
        cannon.poof = Prefab("poof");
        // A 180 degree turn points the cannon along -x, giving a cannonball velocity of -0.5 on x
        // and a poof effect.
        cannon.transform.rotation = Quaternion.Euler(0, 180, 0);
        cannon.shoot();
        Assert.Equal(new Vector3(-0.5f, 0, 0), GameObject.Find("cannonball(Clone)").GetComponent<Rigidbody>().velocity);
        Assert.NotNull(GameObject.Find("poof(Clone)"));
        // This sound is wired to nothing, so the assertion that it played relies on the spawner
        // finding it by the name "boomSound".
        var boom = Obj("boomSound").AddComponent<AudioSource>();
        var spawner = Place<baddieSpawner>(10, s => s.projectile = Prefab("baddie", o => o.AddComponent<Rigidbody>()).GetComponent<Rigidbody>());
        Enter(p, spawner);
        Assert.Equal(1, boom.playCount);
        // Entering the spawner launches a baddie at speed 5 along +x.
        Assert.Equal(new Vector3(5, 0, 0), GameObject.Find("baddie(Clone)").GetComponent<Rigidbody>().velocity);
    }

    [Fact]
    public void LevelCamera()
    {
        var p = Player();
        var cam = p.cam2.transform;
        Run(0.02f);
        p.StartCoroutine(p.powerUp(1));
        p.transform.position = new Vector3(10, 1, 0);
        Run(3);
        // In form 1 the camera settles 7 above and 20 behind the player.
        Near(new Vector3(10, 8, -20), cam.position);
        p.SendMessage("endlessOffset");
        // With endlessOffset sent, the zoom trigger scaled to 4 pulls the camera to 15 ahead and
        // 70 back.
        var zoom = Place<camZoomtrigger>(10);
        zoom.transform.localScale = new Vector3(4, 4, 4);
        Run(3);
        Near(new Vector3(25, 8, -70), cam.position);
        p.transform.position = new Vector3(20, 1, 0);
        // CenterCam drops the forward lead, and the camera returns to the plain 7 up, 20 back
        // offset at the new x of 20.
        p.SendMessage("CenterCam");
        Run(3);
        Near(new Vector3(20, 8, -20), cam.position);
        p.cam2.SendMessage("shake");
        Assert.Equal(1, Played(p.cam2, "Shake"));
        var hub = Obj("hubCam").AddComponent<camHub>();
        hub.target = p.transform;
        Run(0.02f);
        // The hub camera turns to face its target.
        Near((p.transform.position - hub.transform.position).normalized, hub.transform.forward);
        var camScript = p.cameraScript;
        Enter(p, Place<triggerCameraFollow>(40));
        Run(3);
        // triggerCameraFollow moves the camera across to platform1's x.
        Assert.Equal(camScript.platform1.transform.position.x, cam.position.x, 2);
        var scroller = Obj("scroller").AddComponent<scroller>();
        Tween(scroller.gameObject, "move1");
        Enter(p, Place<scrollerSet>(50, s => s.scrollerObject = scroller));
        Assert.Equal(1, Played(scroller.gameObject, "move1"));
        // scrollerSet starts the scroller's move1 animation, clears the camera target and stops
        // the player offset.
        Assert.True(camScript.target == null && !p.canOffset);
        float x = cam.position.x;
        Run(2);
        // With no target the camera drifts 3 units in 2 seconds, 1.5 per second.
        Assert.Equal(x + 3, cam.position.x, 2);
        // Restores following before the next trigger, which clears the target again.
        camScript.followPlayer();
        var mover = Obj("mover");
        Tween(mover, "moveUp");
        Enter(p, Place<scrollerTrigger>(60, s => s.moverUpper = mover));
        Assert.Equal(1, Played(mover, "moveUp"));
        Assert.Null(camScript.target);
    }

    [Fact]
    public void CutscenesInLevel()
    {
        var p = Player();
        var cam = p.cameraScript;
        var letterbox = p.letterbox.GetComponent<Renderer>();
        Run(0.02f);
        p.SendMessage("cutsceneRight");
        // A cutscene shows the letterbox, freezes movement and hides the left HUD.
        Assert.True(letterbox.enabled && p.noMoving && !p.hudLeft.activeSelf);
        Input.SetAxisRaw("Horizontal", 1);
        Run(3);
        Assert.Equal(0, p.transform.position.x);
        // Movement stays frozen while right is held, and the camera sits 1 above and 20 in front
        // of bossPos.
        Near(cam.bossPos.transform.position + new Vector3(0, 1, -20), cam.transform.position);
        p.SendMessage("cutsceneEnd");
        Assert.True(!letterbox.enabled && !p.noMoving && p.hudLeft.activeSelf && p.hudRight.activeSelf);
        Assert.Same(p.transform, cam.target);
        // The beat cutscene first points the camera at beat1Pos.
        p.SendMessage("cutscenebeat1");
        Assert.Same(cam.beat1Pos.transform, cam.target);
        Run(2.1f);
        // The camera returns to the player after about 2 seconds, while movement stays locked
        // about 1.5 seconds longer.
        Assert.Same(p.transform, cam.target);
        Assert.True(p.noMoving && letterbox.enabled && !p.hudLeft.activeSelf);
        Run(1.5f);
        Assert.False(p.noMoving || letterbox.enabled || !p.hudLeft.activeSelf);
        p.SendMessage("beatSpaceBoss");
        Assert.True(p.scoring.inCin && p.noMoving);
        Assert.Same(cam.spaceBossPos.transform, cam.target);
        // The space boss beat holds its point for about 6 seconds, then keeps inCin set about 1.5
        // seconds after the camera has come back.
        Run(6.1f);
        Assert.Same(p.transform, cam.target);
        Assert.True(p.scoring.inCin);
        Run(1.5f);
        Assert.False(p.scoring.inCin || p.noMoving || letterbox.enabled);
    }

    [Fact]
    public void BoomTriggerCutscene()
    {
        var p = Player();
        var boom = Place<bossBoomTrigger>(10, b =>
        {
            b.cinematic = true;
            b.switchArt = Obj("switch");
            b.exPlacement = Obj("charge");
            b.explosives = Prefab("blast");
            b.explosives.tag = "blast";
            b.tntArt = Art("tnt");
        });
        Tween(boom.switchArt, "pop");
        boom.exPlacement.transform.position = new Vector3(12, 3, 0);
        Enter(p, boom);
        Assert.Equal(1, Played(boom.switchArt, "pop"));
        Run(0.6f);
        // After 0.6 seconds movement is frozen and cinematic is cleared, so the trigger does not
        // start the cutscene again.
        Assert.True(p.noMoving && !boom.cinematic);
        p.transform.position = new Vector3(14, 1, 0);
        Run(0.02f);
        // Leaving and re-entering the trigger does not play the switch pop a second time.
        p.transform.position = boom.transform.position;
        Run(0.02f);
        Assert.Equal(1, Played(boom.switchArt, "pop"));
        Assert.Same(p.cameraScript.bossPos.transform, p.cameraScript.target);
        Run(2);
        // The blast appears at the charge placement (12, 3, 0) after about 2 seconds.
        Near(new Vector3(12, 3, 0), GameObject.Find("blast(Clone)").transform.position);
        Run(2.5f);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("blast").Length);
        // Unity's null comparison shows the TNT art has been destroyed and movement is allowed
        // again.
        Assert.True(boom.tntArt == null);
        Assert.False(p.noMoving);
        Run(2.2f);
        // The trigger destroys itself about 2.2 seconds later.
        Assert.True(boom == null);
    }

    [Fact]
    public void FireSwitchAndRockBlock()
    {
        var p = Player();
        var cam = p.cameraScript;
        var rock = Obj("rockBlock").AddComponent<bossRockBlock>();
        rock.pipe = Obj("pipe");
        Tween(rock.pipe, "pipeUp");
        rock.fire = Obj("fire", active: false);
        rock.rockRigid = Obj("rock", active: false);
        rock.BoomPoof = Obj("boomPoof", active: false);
        var poofs = (rock.Poofs = Obj("poofs")).AddComponent<ParticleEmitter>();
        var boss = (rock.boss = Obj("miniBoss", active: false)).AddComponent<BossMiniC1>();
        boss.moves = true;
        var button = Place<bossFireSwitch>(10, s =>
        {
            s.itemToWiggle = Obj("mushroom");
            s.actionScript = rock.gameObject;
            s.growSound = s.gameObject.AddComponent<AudioSource>();
        });
        Tween(button.itemToWiggle, "mushpop");
        Enter(p, button);
        // The switch points the camera at keyPos, freezes the player, stops the boss and keeps the
        // fire off at first.
        Assert.Same(cam.keyPos.transform, cam.target);
        Assert.True(p.noMoving && !boss.moves && !rock.fire.activeSelf);
        Run(0.6f);
        // The fire comes on within 0.6 seconds.
        Assert.True(rock.fire.activeSelf);
        Run(2.5f);
        // About 3 seconds after the switch, the player and the boss move again.
        Assert.True(!p.noMoving && boss.moves);
        // Moves the player away from the switch so the next Enter is a new entry.
        p.transform.position = Vector3.zero;
        Enter(p, button);
        // A second entry plays the mushroom pop again, but the grow sound still only once.
        Assert.Equal((2, 1), (Played(button.itemToWiggle, "mushpop"), button.growSound.playCount));
        rock.StartCoroutine(rock.Action());
        Assert.Equal((1, 1), (Played(p.cam2, "pipeShake"), Played(rock.pipe, "pipeUp")));
        // The rock block shakes the camera, raises the pipe, shows the rock, freezes the player
        // and points the camera at bossPos.
        Assert.True(rock.rockRigid.activeSelf && p.noMoving && !rock.BoomPoof.activeSelf);
        Assert.Same(cam.bossPos.transform, cam.target);
        Run(1.1f);
        // BoomPoof shows after about a second, but the poof particles start only later.
        Assert.True(rock.BoomPoof.activeSelf && !poofs.emit);
        Run(2);
        // Poofs are emitting by 3.1 seconds.
        Assert.True(poofs.emit);
        Run(3);
        // By 6.1 seconds emitting has stopped and the player can move.
        Assert.False(poofs.emit || p.noMoving);
    }

    [Fact]
    public void ClipPickups()
    {
        // Clip keys join the player name, "clip", the clip number and the level: "player1clip2005"
        // marks clip 2 of level 005 as already found.
        PlayerPrefs.SetString("player", "player1");
        PlayerPrefs.SetString("gotoLevel", "005");
        PlayerPrefs.SetInt("player1clip2005", 1);
        var p = Player();
        var s = p.scoring;
        var fresh = Pickup(10, t => { t.present = t.collectable = true; t.clipNumber = 1; });
        var got = Pickup(20, t => { t.present = t.collectable = true; t.clipNumber = 2; });
        var bow = Art("bow", got.gameObject);
        Enter(p, fresh);
        // A new clip counts in both totals and is saved under "player1clip1005".
        Assert.Equal((1, 1, 1), (s.clips, s.newClips, PlayerPrefs.GetInt("player1clip1005")));
        Assert.True(fresh == null);
        Assert.NotNull(GameObject.Find("poof(Clone)"));
        // The clip saved before load is no longer collectable and its bow is tinted (0, 0.5, 1).
        Assert.False(got.collectable);
        Assert.Equal(new Color(0, 0.5f, 1), bow.GetComponent<Renderer>().material.color);
        Enter(p, got);
        // Picking up an already found clip adds to clips but not to newClips.
        Assert.Equal((2, 1), (s.clips, s.newClips));
    }

    [Fact]
    public void PickupKinds()
    {
        var p = Player();
        var s = p.scoring;
        var snow = Obj("snow").AddComponent<ParticleEmitter>();
        snow.emit = true;
        float x = 0;
        foreach (var kind in new[] { "heart", "vdayHeart", "candy", "freeGuy" })
            Enter(p, Pickup(x += 10, t => typeof(triggerpresent).GetField(kind).SetValue(t, true)));
        var orb = Pickup(x += 10, t => t.spaceOrb = true);
        var holder = Obj("orbHolder");
        orb.transform.parent = holder.transform;
        Enter(p, orb);
        // The orb and one of the earlier pickups each add a crystal, giving 2.
        Assert.Equal((1, 1, 2, 1), (s.hearts, s.vhearts, s.crystals, s.freeGuys));
        // Collecting the orb also destroys its parent holder.
        Assert.True(holder == null);
        Enter(p, Pickup(x += 10, t => { t.submarine = true; t.snowSwitchOff = true; }));
        // A pickup can also switch snow off while changing form; the next one switches it back on.
        Assert.True(p.submarine.activeSelf && !snow.emit);
        Enter(p, Pickup(x += 10, t => { t.powerDown = true; t.snowSwitchOn = true; }));
        Assert.True(p.mainChar.activeSelf && snow.emit);
    }

    [Fact]
    public void PresentBox()
    {
        var p = Player();
        var box = Place<present>(10, g =>
        {
            g.itemToWiggle = Art("boxArt");
            g.animationTarget = g.gameObject.AddComponent<Animation>();
            g.growSound = g.gameObject.AddComponent<AudioSource>();
            g.particlePoof = Prefab("poof");
            g.OpenParts = Obj("openParts");
            g.OpenParts.AddComponent<ParticleEmitter>();
            g.bouncer = true;
        });
        Tween(box.itemToWiggle, "pop");
        // The box is made twice as tall before the player enters it.
        box.transform.localScale = new Vector3(1, 2, 1);
        Enter(p, box);
        // Opening adds 10 to the score and its text, plays the open animation once and pops the
        // box art.
        Assert.Equal((10, "10", 1, 1), (p.scoring.score, p.scoring.scoreGUI.text, box.animationTarget["open"].playCount, Played(box.itemToWiggle, "pop")));
        Assert.NotNull(GameObject.Find("poof(Clone)"));
        Run(0.5f);
        Assert.True(box.OpenParts.GetComponent<ParticleEmitter>().emit);
        // As a bouncer, the box launches the player above height 2 within half a second.
        Assert.True(p.transform.position.y > 2);
        Run(2);
        Assert.Equal(10, p.scoring.score);
        // Staying near the box does not add score again, but the grow sound keeps replaying.
        Assert.True(box.growSound.playCount > 2);
    }

    [Fact]
    public void AdventureCardAndCurrency()
    {
        PlayerPrefs.SetInt("currency", 4);
        var p = Player();
        // The tracker's object starts inactive so currencyGUI is set before the component wakes.
        var tracker = Obj("currecnyTracker", active: false).AddComponent<CurrencyTracker>();
        tracker.currencyGUI = Obj("currencyText").AddComponent<TextMesh>();
        tracker.gameObject.SetActive(true);
        var note = Obj("ezGC_notification");
        Tween(note, "in");
        Tween(note, "out");
        var text = Obj("gcText").AddComponent<TextMesh>();
        GCCollect Card(float x) => Place<GCCollect>(x, c =>
        {
            c.goldButton = c.collectable = true;
            c.GCNumber = 3;
            c.buttTexture = Art("cardArt");
            c.currAlert = Prefab("alert");
            c.Present = Obj("cardBox").AddComponent<present>();
            c.Present.animationTarget = c.Present.gameObject.AddComponent<Animation>();
        });
        var card = Card(10);
        Enter(p, card);
        // The first card adds 1 currency, 4 to 5, shown in the text and saved, and marks card 3 as
        // found under "GC3".
        Assert.Equal((5, "5", 5, 1), (tracker.currency, tracker.currencyGUI.text, PlayerPrefs.GetInt("currency"), PlayerPrefs.GetInt("GC3")));
        // The notification object slides in and back out once.
        Assert.Equal((1, 1), (Played(note, "in"), Played(note, "out")));
        Assert.Equal("Found \n Adventure Card ", text.text);
        Assert.True(card == null);
        Assert.NotNull(GameObject.Find("alert(Clone)"));
        var again = Card(20);
        Enter(p, again);
        // A card whose number is already saved gives no currency.
        Assert.Equal(5, PlayerPrefs.GetInt("currency"));
        Assert.True(again.Present.used && !again.collectable);
        // It is shown as used: not collectable, with the card art tinted blue at half alpha.
        Assert.Equal(new Color(0, 0.5f, 1, 0.5f), again.buttTexture.GetComponent<Renderer>().material.color);
        tracker.spend10();
        tracker.spend3();
        tracker.add20();
        // From 5, spend10 is refused for lack of funds, spend3 leaves 2 and add20 gives 22.
        Assert.Equal((22, "22"), (PlayerPrefs.GetInt("currency"), tracker.currencyGUI.text));
    }
}
