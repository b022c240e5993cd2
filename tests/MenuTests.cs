/*
 * Checks the main menu, the fader it is given and the timer. Each test opens a menu at a saved
 * level, clicks its GUI buttons through the stub host, and reads back what was drawn, which scene
 * loaded and the saved prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Stage
{
    faderScript fader;

    /// <summary>
    /// One frame runs OnGUI, so Host.drawn holds the buttons that Click looks for.
    /// </summary>
    void Open(int level)
    {
        PlayerPrefs.SetInt("currentLevel", level);
        fader = Fader();
        Add<mainMenu>("menu").theFader = fader;
        Host.Frame(0.1f);
    }

    [Fact]
    public void PlayFadesHidesTheMenuAndLoadsMainThreeSecondsLater()
    {
        Open(3);
        Assert.Contains(Drawn, t => t.StartsWith("Controls:"));
        Assert.Contains(Drawn, t => t.Contains("Current Level: 3"));
        // At level 3 the only short texts are the three buttons, in this order.
        Assert.Equal(new[] { "Play", "Reset", "Exit" }, Drawn.Where(t => t.Length is > 0 and < 10));
        Click("Play");
        Host.Frame(0.1f);
        Assert.True(fader.fadeUp);
        Assert.False(Screen.showCursor);
        Host.Frame(0.1f);
        Assert.Empty(Drawn);
        // A second click during the fade changes nothing.
        Host.click = new Vector2(400, 600);
        // After the click, 0.1 + 0.1 + 2.7 s pass with no load. The load comes within the next 0.5
        // s.
        Assert.Null(Run(2.7f));
        Assert.False(Screen.showCursor);
        Assert.Equal("main", Run(0.5f));
    }

    [Theory]
    [InlineData(11, "Dragon", "dragonLevelunend")]
    [InlineData(16, "FPM", "fpmLevels")]
    [InlineData(25, "Inverse", "fpmLevels")]
    public void ModeButtonsAppearAboveTheirLevelAndLoadTheirScene(int level, string button, string scene)
    {
        // One level below, the button is absent. Raising the saved level and drawing again shows
        // it.
        Open(level - 1);
        Assert.DoesNotContain(button, Drawn);
        PlayerPrefs.SetInt("currentLevel", level);
        Host.Frame(0.1f);
        Click(button);
        Assert.Equal(scene, Run(3.5f));
    }

    [Fact]
    public void ResetClearsTheLevelAndExitAsksToQuit()
    {
        Open(12);
        Click("Reset");
        Host.Frame(0.1f);
        Assert.Equal(0, Level);
        Click("Exit");
        Host.Frame(0.1f);
        Assert.DoesNotContain("Dragon", Drawn);
        Assert.True(Host.quit);
    }

    [Fact]
    public void RecordTimeIsDrawnOnlyAfterARunThatBeatTheBest()
    {
        var timer = Timer();
        timer.myTime = 20;
        // A time of 20 beats the missing best, which reads 0, so the record flag is set before the
        // menu opens.
        timer.setTime();
        Open(1);
        Assert.Contains("*New Record Time!!!*", Drawn);
        // The same time again is not longer than the best, so the flag clears and the line goes.
        timer.setTime();
        Host.Frame(0.1f);
        Assert.DoesNotContain("*New Record Time!!!*", Drawn);
    }

    [Fact]
    public void TimerCountsScaledTimeAndDrawsOneDecimalUntilSet()
    {
        var timer = Timer();
        timer.startTiming = true;
        Time.timeScale = 0.5f;
        // 2.4 s at a time scale of 0.5 counts as 1.2 s. Time after setTime is not added.
        Run(2.4f);
        Assert.Contains("Time: 1.2", Drawn);
        timer.setTime();
        Run(1);
        Assert.Equal(1.2f, timer.myTime, 3);
    }

    [Fact]
    public void SetTimeStoresALongerRunAsTheBestOnly()
    {
        var timer = Timer();
        PlayerPrefs.SetFloat("bestTime", 5);
        timer.myTime = 7;
        timer.setTime();
        Assert.Equal(7, PlayerPrefs.GetFloat("bestTime"));
        Assert.Equal(1, PlayerPrefs.GetInt("didBeatBestTime"));
        timer.myTime = 6;
        // 6 is not longer than the stored 7, so the best stays and the flag drops to 0.
        timer.setTime();
        Assert.Equal(7, PlayerPrefs.GetFloat("bestTime"));
        Assert.Equal(0, PlayerPrefs.GetInt("didBeatBestTime"));
    }
}
