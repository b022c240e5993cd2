/*
 * Trigger scripts are tested here by calling OnTriggerEnter directly with the player's
 * CharacterController or another collider. The tests check effects on the shared fader, the
 * currentLevel and bestTime prefs, the recorded sounds, the time scale and the loaded scene. Most
 * tests call OnTriggerEnter twice to show that a trigger acts only once. Timer().myTime sets the
 * time that ends up stored as bestTime.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TriggerTests : Stage
{
    [Fact]
    public void BeaconRaisesTheLevelAtOnceAndLoadsMainThreeSecondsLaterOnce()
    {
        var fader = Fader();
        Timer().myTime = 4;
        Player();
        PlayerPrefs.SetInt("currentLevel", 2);
        var beacon = Add<beacon>("beacon");
        beacon.deadSound = new AudioClip("dead");
        Run(0.1f);
        // A collider that is not the player changes nothing.
        beacon.OnTriggerEnter(Add<Collider>("rock"));
        Assert.Equal(2, Level);
        beacon.OnTriggerEnter(body);
        // The repeated entry must not raise the level again or play a second sound: one "dead"
        // sound and level 3 result.
        beacon.OnTriggerEnter(body);
        Assert.True(fader.fadeUp);
        Assert.Equal(3, Level);
        Assert.Equal(4, PlayerPrefs.GetFloat("bestTime"));
        Assert.Equal("dead", Assert.Single(Host.sounds).name);
        // "main" loads between 2.9 and 3.1 seconds after the trigger, and loading it leaves the
        // level at 3.
        Assert.Null(Run(2.9f));
        Assert.Equal("main", Run(0.2f));
        Assert.Equal(3, Level);
    }

    [Fact]
    public void CrystalsRiseCountOnceAndFiveEndTheLevel()
    {
        Fader();
        Timer().myTime = 4;
        Player();
        PlayerPrefs.SetInt("currentLevel", 10);
        var crystals = Enumerable.Range(0, 5).Select(i => Add<crystal>("crystal")).ToArray();
        Run(0.1f);
        // After the first frame every crystal's height is expected to be a whole number from 0 to
        // 14.
        Assert.All(crystals, c => Assert.Contains(c.transform.position.y, Enumerable.Range(0, 15).Select(y => (float)y)));
        crystals[0].OnTriggerEnter(body);
        // The second touch of the same crystal is not counted, leaving crystalCount 1 and one
        // sound.
        crystals[0].OnTriggerEnter(body);
        var controller = Get<crystalController>(body);
        Assert.Equal(1, controller.crystalCount);
        Assert.Single(Host.sounds);
        Run(0.1f);
        // The collected crystal is gone after the next frame.
        Assert.False(crystals[0]);
        foreach (var c in crystals.Skip(1))
            c.OnTriggerEnter(body);
        Run(0.1f);
        Assert.Equal(11, Level);
        Assert.Equal(4, PlayerPrefs.GetFloat("bestTime"));
        Assert.Null(Run(2.8f));
        Assert.Equal("main", Run(0.3f));
        Assert.Equal(11, Level);
    }

    [Fact]
    public void CrystalsOfLevel25LeadToTheLastLevel()
    {
        Fader();
        Timer();
        Player();
        PlayerPrefs.SetInt("currentLevel", 25);
        // Setting the count to 5 is enough to end level 25; the next scene is "lastLevel" and the
        // level becomes 26.
        Get<crystalController>(body).crystalCount = 5;
        Assert.Equal("lastLevel", Run(3.5f));
        Assert.Equal(26, Level);
    }

    [Fact]
    public void HazardFadesSavesAndReturnsToTheMenuAtNormalTimeOnce()
    {
        var fader = Fader();
        Timer().myTime = 4;
        Player();
        var hazard = Add<outFader>("hazard");
        hazard.deadSound = new AudioClip("dead");
        Run(0.1f);
        // Time is set to half speed before the hit.
        Time.timeScale = 0.5f;
        hazard.OnTriggerEnter(body);
        hazard.OnTriggerEnter(body);
        Assert.True(fader.fadeUp);
        Assert.Equal(4, PlayerPrefs.GetFloat("bestTime"));
        Assert.Single(Host.sounds);
        // The menu loads only between 5.9 and 6.2 seconds of frames, and Time.timeScale is 1 again
        // afterwards.
        Assert.Null(Run(5.9f));
        Assert.Equal("menu", Run(0.3f));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void InvulnerablePlayerIsSparedUnlessTheHazardIgnoresIt()
    {
        var fader = Fader();
        Timer();
        Player();
        var hazard = Add<outFader>("hazard");
        var ignoring = Add<outFader>("ignoring");
        ignoring.ignoredInvulnerable = true;
        // With an invulnerability timer of 5, a normal hazard does nothing, but one with
        // ignoredInvulnerable set still fades and loads "menu".
        Get<powerupController>(body).enhancesInvulnerableTimer = 5;
        Run(0.1f);
        hazard.OnTriggerEnter(body);
        Assert.False(fader.fadeUp);
        // The first hazard must not load anything during 3.5 s.
        Assert.Null(Run(3.5f));
        ignoring.OnTriggerEnter(body);
        Assert.True(fader.fadeUp);
        Assert.Equal("menu", Run(3.2f));
    }

    [Fact]
    public void RingBoostsUntilItsTimerRunsOut()
    {
        Player();
        var boosts = Get<powerupController>(body);
        var motor = Get<CharacterMotor>(body);
        var camera = (Camera)GameObject.Find("Main Camera").GetComponent(typeof(Camera));
        var screen = GameObject.Find("techScreen").renderer;
        var ring = Add<ringPowerup>("ring");
        ring.enhancesSpeed = ring.enhancesJump = ring.enhancesInvulnerable = true;
        ring.duration = 2;
        ring.collectedSound = new AudioClip("ring");
        Run(0.1f);
        Assert.Contains(ring.transform.position.y, Enumerable.Range(0, 15).Select(y => (float)y));
        ring.OnTriggerEnter(body);
        ring.OnTriggerEnter(body);
        Assert.Single(Host.sounds);
        Run(0.1f);
        Assert.False(ring);
        // With enhanceFactor 2, forward speed doubles from 10 to 20 and extra jump height from 1
        // to 2.
        Assert.Equal(20, motor.movement.maxForwardSpeed);
        Assert.Equal(2, motor.jumping.extraHeight);
        Assert.True(boosts.imInvulnerable && screen.enabled);
        // The drawn label lists both factors and the two-second invulnerability time.
        Assert.Contains("Speed+  2\nJump+  2\nInvulnerable:2", Drawn);
        Run(1.5f);
        // While boosted, the field of view widens from 95 to between 120 and 122.5.
        Assert.InRange(camera.fieldOfView, 120, 122.5f);
        Run(0.5f);
        // After the two-second duration every boost is undone.
        Assert.Equal(10, motor.movement.maxForwardSpeed);
        Assert.Equal(1, motor.jumping.extraHeight);
        Assert.False(boosts.imInvulnerable || screen.enabled);
        Run(1.5f);
        // The field of view falls back to between 92.5 and 95.
        Assert.InRange(camera.fieldOfView, 92.5f, 95);
    }

    [Fact]
    public void TimeDilationScalesTimeAndPitchEachTickThenRestoresThem()
    {
        var music = Add<AudioSource>("musicBox");
        Player();
        var dilator = Add<timeDIlator>("dilator");
        dilator.counter = 2;
        dilator.OnTriggerEnter(body);
        // During the first 0.9 s the time scale is still 1, but the label is already drawn.
        Run(0.9f);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("TIME DILATION", Drawn);
        for (int left = 1; left >= 0; left--)
        {
            // Frames are stepped one at a time so the check runs right after each counter
            // decrement, when the time scale should be within 0.1..2 and the music pitch should
            // match it.
            while (dilator.counter > left)
                Host.Frame(0.1f);
            Assert.InRange(Time.timeScale, 0.1f, 2);
            Assert.Equal(Time.timeScale, music.pitch);
        }
        // One frame after the counter reaches 0, time scale and pitch are back at 1 and the label
        // is gone.
        Host.Frame(0.1f);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, music.pitch);
        Assert.DoesNotContain("TIME DILATION", Drawn);
        // Walking in again after the end starts nothing.
        dilator.OnTriggerEnter(body);
        Run(2);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, dilator.counter);
    }

    [Fact]
    public void DragonSpawnerLoadsDragonLevelOrNightmareByItsRollOnce()
    {
        Player();
        // Seeds whose first roll of 0..99 is below 70, then 70 or more, and whose second is the other.
        int[] seeds = { -1, -1 };
        // Tries seeds from 0 upward until it finds one whose first roll is below 70 and second is
        // not, and one the other way round.
        for (int s = 0; seeds.Contains(-1); s++)
        {
            UnityEngine.Random.seed = s;
            bool first = UnityEngine.Random.Range(0, 100) < 70, second = UnityEngine.Random.Range(0, 100) < 70;
            if (first != second && seeds[first ? 0 : 1] < 0)
                seeds[first ? 0 : 1] = s;
        }
        foreach (var (seed, scene) in new[] { (seeds[0], "dragonLevel"), (seeds[1], "nightmare") })
        {
            var spawner = Add<dragonSpawner>("spawner");
            UnityEngine.Random.seed = seed;
            spawner.OnTriggerEnter(body);
            // A second entry would roll again and pick the other scene, so the expected scene
            // shows that only the first entry acts.
            spawner.OnTriggerEnter(body);
            Assert.Equal(scene, Application.loadedLevelName);
        }
    }
}
