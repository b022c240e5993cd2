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
        Assert.Equal(0.5f, texture.color.a, 3);
        Run(1);
        Assert.InRange(texture.color.a, -0.1f, 0);
        fader.fadeUp = true;
        Run(2);
        Assert.InRange(texture.color.a, 1, 1.1f);
    }
}
