using UnityEngine;
using Xunit;

/// <summary>
/// The rewarded video and the share, through the stage as a player meets them.
/// </summary>
public class AdTests
{
    // With this seed the 30% roll that follows the D key comes out under 3, so a video is due.
    private const int Seed = 1;

    [Fact]
    public void ALossShowsTheLoadedVideoOnceAScene()
    {
        Play.Boot("Stage_1_1", 2, 2);
        Play.Frames(130);
        using (Logged log = new Logged())
        {
            Random.InitState(Seed);
            Play.Key(KeyCode.D);
            Assert.NotNull(Play.FindSprite("GameOver"));
            Assert.Equal(1, log.Count("rewarded video is loaded"));
            Assert.Equal(1, log.Count("rewarded video shown"));
            int asked = log.Count("rewarded video");

            // Retry closes the dialog; a loss during the fade before the reload, with the same
            // roll, asks for no other video: doneAd holds it to one a scene.
            Play.Key(KeyCode.A);
            Assert.Null(Play.FindSprite("GameOver"));
            Random.InitState(Seed);
            Play.Key(KeyCode.D);
            Assert.False(Event.STAGE_LOSE.isHanddle);
            Assert.Equal(asked, log.Count("rewarded video"));
        }
    }

    [Fact]
    public void TheCompleteDialogsShareButtonSharesTheLink()
    {
        Play.Boot("Stage_1_1", 2, 2);
        Play.Frames(130);
        Play.Key(KeyCode.S);
        Assert.True(Play.Until(() => Play.FindSprite("faceBtn") != null, 600));
        using (Logged log = new Logged())
        {
            Play.TapOn(Play.FindSprite("faceBtn"));
            Play.Frames(1);
            Assert.Equal(1, log.Count("Share stand-in: shared https://media.example/videos/guide/"));
        }
        Assert.False(Event.SHOP_FACEBOOK_EVENT.isHanddle);
    }
}
