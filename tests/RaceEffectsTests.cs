using UnityEngine;
using Xunit;

public class RaceEffectsTests : World
{
    [Fact]
    public void FlashingLightsSwitchEachTimeMoreThanAFifteenthOfASecondPassed()
    {
        Scene scene = NewScene();
        bool[] shown = new bool[16];
        for (int frame = 0; frame < shown.Length; frame++)
        {
            Host.Frame();
            shown[frame] = scene.lights.enabled;
        }

        // Frames of 0.02 s: off at 0.16 s, on again at 0.32 s.
        Assert.True(shown[6]);
        Assert.False(shown[7]);
        Assert.False(shown[14]);
        Assert.True(shown[15]);
    }
}
