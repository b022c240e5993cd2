/*
 * Checks the level generator and the level banner by building small scenes on the stub host and
 * running frames. Generator saves the level and wires a generator with three blank prefabs, and
 * Built finds their clones by name. Each test then reads back the generator's derived fields, the
 * clones' positions and angles, or the banner's text and colour. Run, from the base class, returns
 * the scene it loaded or null, as the level-25 case shows.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Stage
{
    /// <summary>
    /// Only the start, end and building prefabs are set. The limit is high here; the roll test
    /// lowers it to 0.1 and expects spawns that match the roll after every frame.
    /// </summary>
    static levelGenMain Generator(int level)
    {
        PlayerPrefs.SetInt("currentLevel", level);
        var generator = Add<levelGenMain>("generator");
        generator.startBuilding = new GameObject("start");
        generator.endBuilding = new GameObject("end");
        generator.allBuildings = new[] { new GameObject("building") };
        generator.randomizerCounterLimit = 1000;
        return generator;
    }

    /// <summary>
    /// Clones carry the "(Clone)" suffix from Instantiate, so the prefabs, which also sit in the
    /// scene, are left out.
    /// </summary>
    static GameObject[] Built(string name) => Host.scene.Where(o => o.name == name + "(Clone)").ToArray();

    // The signed turn from one angle to another, in degrees.
    static float Turn(float from, float to) => ((to - from) % 360 + 540) % 360 - 180;

    [Fact]
    public void NormalLevelBuildsFivePlusNAlongItsPathThenTheEndAndStops()
    {
        var generator = Generator(3);
        Run(0.1f);
        // One frame of Start is enough to set these level-derived values.
        Assert.Equal(18, generator.hazardThreshold);
        Assert.Equal(2.3f, generator.buildingDistance, 3);
        Assert.Equal(2, generator.transform.position.z, 3);
        Run(30);
        // The finished generator destroys itself, so its implicit bool reads false.
        Assert.False(generator);
        Assert.Single(Built("start"));
        Assert.Single(Built("end"));
        var buildings = Built("building");
        // Level 3 gives 5 + 3 = 8 buildings.
        Assert.Equal(8, buildings.Length);
        for (int i = 1; i < buildings.Length; i++)
        {
            // The step is measured in the xz plane only. Its dot with the newer building's
            // forward, divided by its length, must be 1, so each building stands straight ahead of
            // the previous one along its own facing.
            Vector3 step = buildings[i].transform.position - buildings[i - 1].transform.position, ahead = buildings[i].transform.forward;
            double length = Math.Sqrt(step.x * step.x + step.z * step.z);
            Assert.InRange(length, 45.9, 48.1);
            Assert.Equal(1, (step.x * ahead.x + step.z * ahead.z) / length, 4);
            // Turn keeps the yaw change signed across the 0/360 seam: 350 to 10 gives +20.
            Assert.InRange(Turn(buildings[i - 1].transform.eulerAngles.y, buildings[i].transform.eulerAngles.y), -20, 19.01f);
        }
    }

    [Fact]
    public void CrystalLevelsBuildSeventyFiveWithMoreHazardsAndSpacingIsCapped()
    {
        var generator = Generator(30);
        // Both generators start in the same frame. The one preset to 1.5 keeps that spacing, while
        // the untouched one is set to 3.
        var spaced = Generator(30);
        spaced.buildingDistance = 1.5f;
        Run(0.1f);
        Assert.Equal(75, generator.iterations);
        Assert.Equal(10, generator.hazardThreshold);
        Assert.Equal(3, generator.buildingDistance);
        Assert.Equal(1.5f, spaced.buildingDistance);
    }

    [Fact]
    public void Level25LoadsNightmareUnlessItIsLoaded()
    {
        Generator(25);
        Assert.Equal("nightmare", Run(0.1f));
        // Once the scene is already named nightmare, the same level loads nothing.
        Host.Reset("nightmare");
        Generator(25);
        Assert.Null(Run(0.1f));
    }

    [Theory]
    [InlineData(3)]
    [InlineData(10)]
    public void EachRollSpawnsWhatTheRandomizerSays(int level)
    {
        var generator = Generator(level);
        generator.randomizerCounterLimit = 0.1f;
        generator.powerUp = new[] { new GameObject("ring") };
        generator.crystalObject = new GameObject("crystal");
        generator.scenicBuilding = new GameObject("scenic");
        generator.bigPoster = new GameObject("poster");
        generator.hazards = new[] { new GameObject("hazard") };
        generator.dragonSpawnObject = new GameObject("dragon");
        generator.buildingPlacer1 = new GameObject("placer1").transform;
        generator.buildingPlacer2 = new GameObject("placer2").transform;
        generator.powerUpSpawn = new GameObject("spawn").transform;
        // Seeding with the level makes the 200 rolls repeat from run to run.
        UnityEngine.Random.seed = level;
        for (int i = 0; i < 200; i++)
        {
            var before = Host.scene.ToList();
            Host.Frame(0.1f);
            // Only objects that are new in this frame are counted against its roll.
            var made = Host.scene.Except(before).Select(o => o.name).ToList();
            int roll = generator.randomizer;
            Assert.Equal(roll <= 3 ? 1 : 0, made.Count(n => n == "ring(Clone)"));
            // Of the two levels, only level 10 gets crystals, on rolls 4 to 6.
            Assert.Equal(roll is >= 4 and <= 6 && level == 10 ? 1 : 0, made.Count(n => n == "crystal(Clone)"));
            Assert.Equal(roll > 5 ? 2 : 0, made.Count(n => n == "scenic(Clone)"));
            Assert.Equal(roll > 15 ? 1 : 0, made.Count(n => n == "poster(Clone)"));
            Assert.Equal(roll > generator.hazardThreshold ? 1 : 0, made.Count(n => n == "hazard(Clone)"));
            // At most one dragon, and only on roll 10, since that roll need not spawn one.
            Assert.True(made.Count(n => n == "dragon(Clone)") <= (roll == 10 ? 1 : 0));
        }
        foreach (var scenic in Built("scenic"))
        {
            Vector3 scale = scenic.transform.localScale;
            Assert.InRange(scale.x, 0.5f, 2);
            Assert.True(scale.x == scale.y && scale.y == scale.z);
        }
    }

    [Fact]
    public void WholeStreetAtOnceStepsAlongXAndRollsAboutZ()
    {
        var generator = Generator(0);
        generator.iterations = 4;
        generator.buildingDistance = 2;
        // This is called directly, with no frames. Four buildings at spacing 2 land at x = 2, 4,
        // 6, 8, and the end lands at (4 + 1) * 2 = 10.
        generator.buildMyCityScape();
        Assert.Equal(0, Built("start").Single().transform.position.x);
        var buildings = Built("building");
        Assert.Equal(new[] { 2f, 4f, 6f, 8f }, buildings.Select(b => b.transform.position.x));
        Assert.Equal(10, Built("end").Single().transform.position.x);
        for (int i = 1; i < buildings.Length; i++)
            Assert.InRange(Turn(buildings[i - 1].transform.eulerAngles.z, buildings[i].transform.eulerAngles.z), -20, 19.01f);
    }

    [Theory]
    [InlineData(3, "Find the beacon")]
    [InlineData(10, " Special: Break 5 Nexus Crystals")]
    [InlineData(25, " Final Round: Break 5 Nexus Crystals")]
    public void BannerWordingFollowsTheLevel(int level, string wording)
    {
        PlayerPrefs.SetInt("currentLevel", level);
        var text = Add<GUIText>("banner");
        text.gameObject.AddComponent<levelBanner>();
        Run(0.1f);
        Assert.StartsWith(wording, text.text);
        Assert.EndsWith("Current Level: " + level, text.text);
    }

    [Fact]
    public void BannerFadesAfterThreeSecondsAndIsDestroyedThreeSecondsLater()
    {
        var text = Add<GUIText>("banner");
        var banner = text.gameObject.AddComponent<levelBanner>();
        // The banner is fully opaque at 3 s. One second later its alpha is about half, it is still
        // alive at 5.5 s, and it is gone by 6.5 s.
        Run(3);
        Assert.Equal(1, text.color.a);
        Run(1);
        Assert.InRange(text.color.a, 0.5f, 0.56f);
        Run(1.5f);
        Assert.True(banner);
        Run(1);
        Assert.False(banner);
    }
}
