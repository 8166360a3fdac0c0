/*
 * Plays frames of the scene that Program.BuildHome sets up and checks where the moving objects end
 * up: the level's scroll, the scale and rotation of the two ScaleControl buttons, and the cloud's
 * bob. Each frame is 0.02 seconds, so 50 frames stand for one second.
 */
using Xunit;

public class MotionTests : SceneTest
{
    [Fact]
    public void LevelScrollsBySpeedAtEachPhysicsStep()
    {
        Program.Frames(10);

        // Ten frames at speed -0.05 a step: 10 × -0.05 = -0.5, compared to four decimal places.
        Assert.Equal(-0.5f, At("Level").position.x, 4);
    }

    [Fact]
    public void PlayButtonWidensThenHeightensThenRests()
    {
        Program.Frames(24);
        Assert.InRange(At("PlayButton").localScale.x, 1.1f, 1.15f);
        Assert.Equal(1f, At("PlayButton").localScale.y);

        Program.Frames(50);
        Assert.Equal(1f, At("PlayButton").localScale.x);
        Assert.InRange(At("PlayButton").localScale.y, 1.1f, 1.15f);

        Program.Frames(28);
        Assert.Equal(1f, At("PlayButton").localScale.y);
    }

    [Fact]
    public void GiftButtonWigglesAfterThreeSecondsThenHoldsStill()
    {
        // 145 frames are 2.9 seconds, just under three; after 15 more (3.2 s) the wiggle must have
        // begun.
        Program.Frames(145);
        Assert.Equal(0f, At("GiftButton").rotation.z);

        Program.Frames(15);
        Assert.NotEqual(0f, At("GiftButton").rotation.z);

        Program.Frames(60);
        Assert.Equal(0f, At("GiftButton").rotation.z);
        Assert.Equal(1f, At("GiftButton").rotation.w);
    }

    [Fact]
    public void CloudBobsBetweenItsBounds()
    {
        Program.Frames(20);
        Assert.InRange(At("Cloud").position.y, 1.2f, 1.5f);

        Program.Frames(40);
        Assert.InRange(At("Cloud").position.y, 1.2f, 1.45f);
    }

    [Fact]
    public void CloudStartingBetweenItsBoundsFallsToTheLowerBound()
    {
        At("Cloud").position = new UnityEngine.Vector3(0, 1.25f, 0);

        Program.Frames(10);
        Assert.InRange(At("Cloud").position.y, 1.1f, 1.2f);

        Program.Frames(20);
        Assert.InRange(At("Cloud").position.y, 1f, 1.1f);
    }
}
