/*
 * Screen and sound scripts are exercised here: the full-screen fader, the last-level text, the
 * music box, footsteps, jump sounds and the per-level object filter. Each test sets input axes on
 * Host, runs frames, and checks alpha, volume, the recorded sounds or the name of the scene that
 * loaded.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : Stage
{
    [Fact]
    public void FaderFallsWhileDownAndRisesWhileUp()
    {
        var fader = Fader();
        var texture = Get<GUITexture>(fader);
        Run(0.5f);
        // At fadeSpeed 1 the alpha falls from 1 to 0.5 in half a second; it may overshoot a little
        // below 0 before the fade is turned upward.
        Assert.Equal(0.5f, texture.color.a, 3);
        Run(1);
        Assert.InRange(texture.color.a, -0.1f, 0);
        fader.fadeUp = true;
        Run(2);
        Assert.InRange(texture.color.a, 1, 1.1f);
    }

    [Fact]
    public void LastLevelTextFadesInIgnoresJumpForThreeSecondsThenLeavesForTheMenu()
    {
        var fader = Fader();
        var text = Add<GUIText>("text");
        text.gameObject.AddComponent<lastLevelBehavior>().theFader = fader;
        // Jump is held from the start, so the script must ignore it until three seconds have
        // passed: the fader is still down at 2.8 s and up by 3.2 s.
        Host.axes["Jump"] = 1;
        Run(1);
        // After one second the text's alpha should be 0.7.
        Assert.Equal(0.7f, text.color.a, 3);
        Run(1.8f);
        Assert.False(fader.fadeUp);
        Run(0.4f);
        Assert.True(fader.fadeUp);
        // The text fades out over the next 1.5 s without a scene loading, and "menu" then loads
        // within 0.6 s.
        Assert.Null(Run(1.5f));
        Assert.InRange(text.color.a, 0, 0.1f);
        Assert.Equal("menu", Run(0.6f));
    }

    [Fact]
    public void MusicBoxPlaysOneOfItsSongsLoopingAtSevenTenths()
    {
        var source = Add<AudioSource>("musicBox");
        var box = source.gameObject.AddComponent<musicBox>();
        box.mySongs = new[] { new AudioClip("one"), new AudioClip("two") };
        Run(0.1f);
        Assert.Contains(source.clip, box.mySongs);
        Assert.True(source.isPlaying && source.loop);
        // The box should pick one of its clips and play it looping at volume 0.7.
        Assert.Equal(0.7f, source.volume);
    }

    [Fact]
    public void FootstepsSoundOnlyWhileMovingOnTheGround()
    {
        Player();
        var controller = (CharacterController)body;
        var steps = Get<AudioSource>(body);
        Host.axes["Vertical"] = 1;
        controller.isGrounded = true;
        Run(0.1f);
        // Steps sound at volume 0.1 only when there is forward input and the controller is
        // grounded; losing either mutes them.
        Assert.Equal(0.1f, steps.volume);
        controller.isGrounded = false;
        Run(0.1f);
        Assert.Equal(0, steps.volume);
        Host.axes["Vertical"] = 0;
        controller.isGrounded = true;
        Run(0.1f);
        Assert.Equal(0, steps.volume);
    }

    [Fact]
    public void EachGroundedJumpSoundsOnce()
    {
        Player();
        var controller = (CharacterController)body;
        Host.axes["Jump"] = 1;
        Run(0.2f);
        // Holding Jump while airborne records no sound.
        Assert.Empty(Host.sounds);
        controller.isGrounded = true;
        Run(0.3f);
        // Held Jump over three grounded frames sounds only once.
        Assert.Equal("jump", Assert.Single(Host.sounds).name);
        Host.axes["Jump"] = 0;
        // Jump is released for a frame so that the next press counts as a new jump.
        Run(0.1f);
        Host.axes["Jump"] = 1;
        Run(0.1f);
        Assert.Equal(2, Host.sounds.Count);
    }

    [Fact]
    public void LevelLimitedObjectsStayOnlyFromTheirLevel()
    {
        PlayerPrefs.SetInt("currentLevel", 4);
        var kept = Add<limitMeToLevel>("kept");
        kept.levelToLimit = 4;
        var gone = Add<limitMeToLevel>("gone");
        gone.levelToLimit = 5;
        Run(0.1f);
        // A destroyed object compares false through Unity's bool conversion, so only the object
        // whose level matches currentLevel 4 is left.
        Assert.True(kept);
        Assert.False(gone);
    }
}
