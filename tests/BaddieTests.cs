/*
 * Drives enemy and boss scripts through short scenes built with the base class's helpers. Each
 * test places objects and sets their fields in setup lambdas, lets time pass with Run, and
 * delivers hits by sending the scripts' messages or overlapping triggers. It then checks
 * animations played, sound play counts, health, score and destruction. Each check sees the state
 * after all the Run time before it, so Run lengths and message order decide what a test covers.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class BaddieTests : LevelScene
{
    /// <summary>
    /// Builds a box object tagged with tag where the boss stands, runs 0.02 seconds so the overlap
    /// can be seen, then deactivates the box.
    /// </summary>
    static void Shoot(Component boss, string tag = "goodBullet")
    {
        var b = Box(Obj("bullet", tag: tag), Vector3.one).gameObject;
        (b.transform.position, b.AddComponent<Rigidbody>().isKinematic) = (boss.transform.position, true);
        Run(0.02f);
        // Once inactive, the bullet is not Live. The next physics step drops the pair without an
        // OnTriggerExit, which is only sent while both colliders are Live.
        b.SetActive(false);
    }

    static GameObject[] HealthBar()
    {
        var bar = Obj("bossHealth");
        // Five inactive children named bhealtha to bhealthe sit under bossHealth, so bar[0] is a
        // and bar[4] is e. The boss tests read which of them are active.
        return "abcde".Select(n => Obj("bhealth" + n, bar, active: false)).ToArray();
    }

    /// <summary>
    /// Looks dude up on every read. GameObject.Find gives null when nothing has that name, so
    /// reading Score then throws.
    /// </summary>
    static int Score => GameObject.Find("dude").GetComponent<scoreKeeper>().score;

    [Fact]
    public void YibikiSteeredShootsAndDies()
    {
        Player();
        var sleeper = Place<baddieYibiki>(30, null, "baddie");
        var follower = Place<baddieYibiki>(-6, b => (b.test, b.follows) = (true, true), "baddie");
        var y = Place<baddieYibiki>(10, b => (b.test, b.oneWayLeft, b.yibiki) = (true, true, true), "baddie");
        Place<baddieDirections>(8, d => d.makeRight = true);
        Place<baddieDirections>(12, d => d.attack = true);
        Run(0.6f);
        Assert.True(!sleeper.gameObject.activeSelf && y.oneWayRight && y.animationTarget["run"].speed == -1 && follower.transform.forward == Vector3.right);
        Run(1.7f);
        Assert.True(y.animationTarget.IsPlaying("attack") && y.shooter.shootSound.playCount == 1);
        y.SendMessage("snowball", 1);
        Run(0.7f);
        // Comparing y with null is true once the component has been destroyed, through the
        // engine's Object equality, while the variable still holds the object. Later checks such
        // as snot.boogersSound read fields of components destroyed this way.
        Assert.True(Played(y.self, "shrink") == 1 && y == null && Score == 100);
    }

    [Fact]
    public void GablumShootsAndDiesByHitFireAndMine()
    {
        Player();
        Gablum Make(Action<Gablum> set) => Place<Gablum>(10, g => { (g.test, g.baddie) = (true, g.gameObject); set(g); }, "baddie");
        var dragon = Make(g => g.dragon = true);
        var tough = Make(g => g.health = 2);
        var armored = Make(g => g.canDie = false);
        var burnt = Make(g => g.canDie = false);
        var mine = Make(g => g.bomb = true);
        Run(5);
        dragon.gameObject.SetActive(false);
        Run(4);
        tough.SendMessage("snowball", 1);
        armored.SendMessage("snowball", 5);
        // tough starts at health 2, and a snowball of 1 leaves it at 1. armored, with canDie
        // false, is at 1 after a snowball of 5 and has played no hit sound.
        Assert.Equal((2, 1, 1, 0), (dragon.shooter.shootSound.playCount, tough.health, armored.health, armored.baddieHitSound.playCount));
        tough.SendMessage("snowball", 1);
        burnt.SendMessage("fireBreath", 1);
        mine.SendMessage("mine");
        armored.SendMessage("OnDeath");
        Run(0.02f);
        // mine is gone within one 0.02-second Run, and nothing has been scored yet. The (Clone)
        // suffix is the name Instantiate gives a copy, so Find locates the spawned bomb by it.
        Assert.True(mine == null && Score == 0 && GameObject.Find("Gablum.armedBomb(Clone)") != null);
        Run(0.12f);
        Assert.True(burnt == null && Score == 100);
        Run(0.9f);
        Assert.True(tough == null && armored == null && Score == 200);
    }

    [Fact]
    public void SpaceBaddieAndRock()
    {
        var p = Player();
        // The scripts' sounds show in the play counts of these two sources. crinkle reaches 2
        // after stone and bomber go and 3 after the rock, and boom plays at the rock's end.
        var (crinkle, boom) = (Obj("crinklePop").AddComponent<AudioSource>(), Obj("boomLow").AddComponent<AudioSource>());
        var stone = Place<spaceBaddie>(10, b => (b.test, b.theRock, b.baddie) = (true, true, b.gameObject), "baddie");
        var bomber = Place<spaceBaddie>(12, b => (b.test, b.bomb, b.baddie) = (true, true, b.gameObject), "baddie");
        var rock = Place<baddie_Rock>(14, b => b.baddie = b.gameObject, "baddie");
        Run(1.02f);
        Assert.True(stone.animationTarget.IsPlaying("idleOpen"));
        stone.SendMessage("snowball", 1);
        bomber.SendMessage("mine");
        Run(0.12f);
        Assert.True(crinkle.playCount == 2 && bomber == null && stone == null && Score == 100 && GameObject.Find("spaceBaddie.armedBomb(Clone)") != null);
        // Checked with no Run in between, so the triggered handler itself must start the crumble
        // sound, the poofs and the up animation.
        rock.SendMessage("triggered");
        Assert.True(rock.crumbleSound.isPlaying && rock.poofs.isPlaying && Played(rock.baddie, "up") == 1);
        Run(1.72f);
        Assert.True(!rock.poofs.isPlaying && rock.animationTarget.IsPlaying("idleOpen") && Played(rock.baddie, "attack") == 1);
        Run(0.65f);
        rock.SendMessage("snowball", 1);
        Run(0.22f);
        Assert.True(Played(p.cam2, "Shake") == 1 && boom.isPlaying && crinkle.playCount == 3 && rock == null && Score == 200);
    }

    [Fact]
    public void BoogersAndBaddieSounds()
    {
        Player();
        var snot = Place<boogers>(10, b => (b.test, b.shootDelay) = (true, 0.5f), "baddie");
        // The snowball below is sent to this hitbox child, not to snot, so snot dying depends on
        // sendMessgeUp passing the message on to its script.
        Obj("hitbox", snot.gameObject).AddComponent<sendMessgeUp>().script = snot;
        Run(2.02f);
        Assert.True(snot.boogersSound.isPlaying && snot.animationTarget.IsPlaying("attack"));
        Run(3.6f);
        Assert.Equal((2, 2), (snot.boogersSound.playCount, snot.shooter.shootSound.playCount));
        GameObject.Find("hitbox").SendMessage("snowball", 7);
        Run(0.42f);
        Assert.True(snot == null && !snot.boogersSound.isPlaying && Score == 100);
        // noisy is deactivated after 1.1 + 1.5 = 2.6 seconds, and its three plays are checked one
        // second later.
        var noisy = Place<baddieSound>(30, b => (b.plays1, b.start1, b.every1) = (true, 0.5f, 1), "baddie");
        var gate = Place<baddieSoundTrigger>(30);
        Run(1.1f);
        Assert.False(gate.canPlay);
        Run(1.5f);
        noisy.gameObject.SetActive(false);
        Run(1);
        Assert.True(noisy.Sound1.playCount == 3 && gate.canPlay);
    }

    [Fact]
    public void MiniBossFollowsJumpsShootsAndOpensBarrier()
    {
        var p = Player();
        var rock = Wire(Obj("barrier").AddComponent<bossRockBlock>());
        rock.BoomPoof.SetActive(false);
        var boss = Place<BossMiniC1>(10, b => (b.follows, b.health, b.Blocker) = (true, 6, rock.gameObject), "miniBoss");
        var fire = Place<bossFireTrigger>(0);
        var emit = boss.jetpackEmit.GetComponent<ParticleEmitter>();
        // Each Burn is one fire hit. Health goes from 6 to 3 on the first, stays 3 on the second,
        // and the third, once canBeDamaged is back on, starts the death.
        void Burn()
        {
            Enter(fire, boss);
            fire.transform.position = Vector3.zero;
        }
        Run(0.02f);
        Assert.False(boss.gameObject.activeSelf);
        boss.gameObject.SetActive(true);
        Run(1);
        Assert.True(Played(boss.gameObject, "faceLeft") > 0 && Math.Abs(boss.transform.position.x - 8) < 0.1f);
        Burn();
        Assert.True(boss.health == 3 && !boss.canFollow && emit.emit && Played(boss.gameObject, "bossJump") == 1);
        Run(5.12f);
        Burn();
        Assert.True(emit.emit && boss.health == 3 && Played(boss.gameObject, "bossLand") == 1 && boss.shooter.shootSound.playCount == 2);
        Run(3.5f);
        Assert.True(boss.canFollow && !emit.emit && boss.canBeDamaged);
        Burn();
        Run(1.6f);
        Assert.True(boss.animationTarget.IsPlaying("die") && Played(boss.jetpack, "fly") == 1 && Score == 100 && boss.baddieTrigger == null);
        Run(2.1f);
        Assert.True(boss == null && p.noMoving && rock.rockRigid.activeSelf && Played(rock.pipe, "pipeUp") == 1 && !rock.BoomPoof.activeSelf);
        Run(6.1f);
        Assert.True(rock.BoomPoof.activeSelf && !p.noMoving);
    }

    [Fact]
    public void SpaceBossTurnsTauntsRefillsAndDies()
    {
        var p = Player();
        var boss = Place<spaceBoss>(20, null, "miniBoss");
        Place<spaceBossTriggers>(20, t => (t.start, t.left, t.bossScript) = (true, true, boss));
        Place<spaceBossTriggers>(15, t => (t.right, t.bossScript) = (true, boss));
        var refill = Place<spaceBossTriggers>(-5, t => (t.refill, t.bossScript) = (true, boss));
        Run(1.5f);
        Assert.True(boss.animationTarget.IsPlaying("taunt") && boss.laughSound.isPlaying && boss.transform.position.x < 19.5f);
        Run(1.8f);
        float x = boss.transform.position.x;
        Run(1.2f);
        Assert.True(Played(boss.gameObject, "faceRight") == 1 && Math.Abs(x - 16) < 0.1f && boss.transform.position.x > x);
        boss.SendMessage("snowball", 7);
        Enter(p, refill);
        // Health is 9 after a snowball of 7 and the refill, so the following snowball of 9 is
        // enough to finish the boss.
        Assert.Equal(9, boss.health);
        boss.SendMessage("snowball", 9);
        Run(0.52f);
        Assert.True(boss == null && Score == 100);
    }

    [Fact]
    public void Boss1HitsAndDies()
    {
        var p = Player();
        p.scoring.crystals = 5;
        var bar = HealthBar();
        var junk = Obj("junk", tag: "destroyall");
        var boss = Place<Boss1>(10, b => b.bossMain = new[] { Obj("bossArt") }, "baddie");
        Place<bossTrigger>(10, t => t.far = true);
        var near = Place<bossTrigger>(30, t => t.near = true);
        var shoot = Place<bossTrigger>(50, t => t.shoot = true);
        var cannon = shoot.bossShooter.AddComponent<bossCannon>();
        (cannon.projectile, cannon.poof) = (Turret().projectile, Prefab("smoke"));
        Run(2.32f);
        Assert.True(Played(boss.gameObject, "far") == 1 && boss.mutoidAnim.IsPlaying("idle") && boss.soundBossLaugh.isPlaying && bar[4].activeSelf);
        Enter(boss, near);
        Enter(boss, shoot);
        Run(0.3f);
        Assert.True(Played(boss.gameObject, "reset") == 1 && Played(boss.gameObject, "buzz") == 2 && GameObject.Find("smoke(Clone)") != null);
        boss.transform.position = new Vector3(10, 1, 0);
        Enter(p, boss);
        Leave(p);
        Shoot(boss);
        Shoot(boss);
        Assert.True(p.scoring.crystals == 4 && boss.health == 4 && !bar[4].activeSelf && bar[3].activeSelf && boss.mutoidAnim.IsPlaying("hit"));
        // The for clause runs Shoot after each Run, so each of these four shots follows 1.1
        // seconds of waiting. That makes six shots in all with the two above.
        for (int i = 0; i < 4; i++, Shoot(boss)) Run(1.1f);
        Assert.True(junk == null && Played(boss.gameObject, "spin") == 1 && !boss.bossCannon.activeSelf && p.noMoving && p.cameraScript.target == p.cameraScript.bossPos.transform);
        Run(5.1f);
        Assert.True(Played(boss.key, "keyMove") == 1 && boss.songKeyMusic.isPlaying && !boss.bossMain[0].activeSelf && p.cameraScript.target == p.cameraScript.keyPos.transform);
        Run(5);
        Assert.False(p.noMoving);
    }

    [Fact]
    public void Boss2SwingsFromTorpedoUntilDeath()
    {
        var p = Player();
        HealthBar();
        var boss = Place<boss2>(10);
        var clips = boss.mutoidAnim;
        Run(0.02f);
        boss.SendMessage("introScene");
        boss.SendMessage("startHealth");
        Assert.True(clips.IsPlaying("intro") && boss.soundBossLaugh.isPlaying);
        Shoot(boss, "torpedo");
        Shoot(boss, "torpedo");
        Run(9);
        Assert.True(clips["attack"].playCount == 2 && boss.partics.GetComponent<ParticleEmitter>().emit);
        // Here Shoot is the body and Run the increment, the reverse of Boss1's loop. Each shot is
        // followed by 1.1 seconds, so the check comes 1.1 seconds after the fifth shot.
        for (int i = 0; i < 5; i++, Run(1.1f)) Shoot(boss);
        Assert.True(clips.IsPlaying("die") && !boss.GetComponent<Collider>().enabled && p.noMoving);
        Run(5);
        // Five more seconds after death add no attack, so the count reached during the nine-second
        // Run stays at 2.
        Assert.Equal(2, clips["attack"].playCount);
    }

    [Fact]
    public void Boss3StompsBetweenChargesAndDies()
    {
        var p = Player();
        var bar = HealthBar();
        var boss = Place<boss3>(10, b => b.bombRunner = Prefab("bombRunner"));
        boss.deathObject.SetActive(false);
        // A kinematic Rigidbody stays put, since Physics.Simulate adds neither gravity nor
        // velocity to it. The final check sees it turned non-kinematic, and with useGravity still
        // on it then falls.
        var rock = boss.rock.AddComponent<Rigidbody>();
        rock.isKinematic = true;
        boss.SendMessage("startHealth");
        Run(0.32f);
        Shoot(boss, "foot");
        boss.SendMessage("refillHealth");
        Run(4.02f);
        Assert.Equal((3, 1), (boss.health, boss.soundBossHit.playCount));
        Shoot(boss, "foot");
        // Two foot shots back to back take health only from 3 to 2 and add a single hit sound.
        Shoot(boss, "foot");
        Assert.True(boss.health == 2 && !bar[2].activeSelf && bar[1].activeSelf && boss.soundBossHit.playCount == 2);
        Run(6.7f);
        Assert.True(boss.topSpider.IsPlaying("Bombthrow") && GameObject.Find("bombRunner(Clone)") != null && boss.leftBomb.shootSound.playCount == 1);
        Run(10.5f);
        Assert.True(boss.GetComponent<Collider>().enabled && Played(boss.Bottom, "goleft") == 1);
        Shoot(boss, "foot");
        Run(17.2f);
        Shoot(boss, "foot");
        Run(3.1f);
        Assert.True(boss.health == 0 && p.noMoving && boss.deathObject.activeSelf && rock.isKinematic);
        Run(11.1f);
        Assert.True(Played(boss.key, "keyMove") == 1 && !rock.isKinematic && !p.noMoving);
    }

    [Fact]
    public void Boss4IntroOrbsStopAndDeath()
    {
        var p = Player();
        HealthBar();
        var light = Obj("light").AddComponent<Light>();
        var boss = Place<boss4>(10, b => b.dimmer = light.gameObject.AddComponent<lightDimmer>());
        var stop = Place<boss4StopAttack>(40, s => s.boss = boss);
        boss.introLord.SetActive(false);
        var orbs = boss.shooter2.shootSound;
        Run(0.02f);
        boss.SendMessage("startHealth");
        boss.SendMessage("introScene");
        Run(22.9f);
        Assert.True(light.intensity == 0.2f && boss.introLord.activeSelf && Played(boss.plane, "leave") == 1 && boss.mutoidAnim.IsPlaying("attack"));
        Run(6.2f);
        Assert.True(light.intensity == 1 && orbs.playCount == 1);
        Run(8);
        // The player reaches stop 37.1 seconds after startHealth and introScene (22.9 + 6.2 + 8).
        // Twelve seconds later, orbs has fired twice and battleOver is set.
        Enter(p, stop);
        Run(12);
        Assert.True(orbs.playCount == 2 && boss.battleOver);
        for (int i = 0; i < 5; i++, Run(1.1f)) Shoot(boss);
        Assert.True(GameObject.Find("bossHealth") == null && p.cameraScript.target == p.cameraScript.boss4Pos.transform && boss.mutoidAnim.IsPlaying("death") && Played(boss.bossHolder, "moveBack") == 1 && boss.transform.childCount > 0);
        Run(15);
        Assert.True(Played(boss.key, "keyMove") == 1 && !p.noMoving);
    }
}
