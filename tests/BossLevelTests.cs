using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Boss levels: the big zombies' eggs and bubbles, and escapes that don't lose the level.
/// </summary>
public class BossLevelTests
{
    [Fact]
    public void AnEggHatchesAZombieAfterFiveSecondsUnlessTapped()
    {
        Play.Boot("Stage_1_1", 4, 4);
        Assert.True(Play.Until(() => GM.map != null && GM.map.listEgg.Count > 0));
        Egg first = (Egg)GM.map.listEgg[0];
        Play.Frames(70);

        Play.Tap(first.Position);
        Assert.False(first.isLive);
        Assert.True(Play.Until(() => GM.map.listEgg.Count > 0));
        Egg second = (Egg)GM.map.listEgg[0];
        Play.Frames(4 * 60);
        Assert.Empty(GM.map.listAddEnemy);
        Play.Frames(65);

        Assert.False(second.isLive);
        Assert.Single(GM.map.listAddEnemy);
    }

    [Fact]
    public void ATappedBubbleCostsItsZombieFiftyHits()
    {
        Play.Boot("Stage_1_1", 8, 8);
        Assert.True(Play.Until(() => GM.map != null && GM.map.listEnemy.Any(e => e != null && e.Type == 5)));
        Enemy blower = GM.map.listEnemy.First(e => e != null && e.Type == 5);
        int hits = blower.EnemyTimeBeAttack;
        // Bubbles are updated while their zombie walks, so the key is pressed then.
        Assert.True(Play.Until(() => Play.Find("bubble") != null && blower.runOn == 0));

        Play.Key(KeyCode.K);

        Assert.True(Play.Until(() => Play.Find("bubble") == null, 300));
        Assert.Equal(hits - 50, blower.EnemyTimeBeAttack);
    }

    [Fact]
    public void AZombieEscapingABossLevelDoesNotLoseIt()
    {
        Play.Boot("Stage_1_1", 4, 4);

        // Nothing is tapped, so the first zombie leaves only by walking off the left edge.
        Assert.True(Play.Until(() => GM.map.listEnemy[0] != null && !GM.map.listEnemy[0].isLive));

        Play.Frames(60);
        Assert.False(Event.STAGE_LOSE.isHanddle);
        Assert.Null(Play.FindSprite("GameOver"));
    }
}
