/*
 * Plays levels through the Stage_1_1 scene, driven by taps, keys and frame counts, to check menus,
 * tutorials, pausing, losing and clearing. Play.Boot chooses the level and the unlocked count, and
 * the map that loads follows GM.currentLevel, not the scene name.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of a level, played through the host's scenes as a player does.
/// </summary>
public class StageTests
{
    [Fact]
    public void TheMenuStartsLevelOneWhereZombiesWalkIn()
    {
        Play.Boot();
        Assert.NotNull(Play.Find("level1"));
        // A fresh save unlocks only level 1, so only its button exists.
        Assert.Null(Play.Find("level2"));

        Play.TapOn(Play.Find("level1"));
        Play.Frames(1);

        Assert.Equal("Stage_1_1", Engine.SceneName);
        Assert.IsType<Map11>(GM.map);
        // A dialog with Ok comes before the zombies and must be tapped first.
        Assert.True(Play.Until(() => Play.Find("Ok") != null));
        Play.TapOn(Play.Find("Ok"));
        Assert.True(Play.Until(() => Play.Find("enemy0") != null));
        float x = Play.Find("enemy0").transform.position.x;
        Play.Frames(30);
        // Zombies walk left, so their x gets smaller.
        Assert.True(Play.Find("enemy0").transform.position.x < x);
    }

    [Theory]
    [InlineData(28)]
    [InlineData(32)]
    public void TheBossLevelsPastTheMenuHaveAMapWhereZombiesWalkIn(int level)
    {
        Play.Boot("Stage_1_1", level, level);

        // These higher levels are given up to 600 frames for the first zombie to appear.
        Assert.True(Play.Until(() => Play.Find("enemy0") != null, 600));
        float x = Play.Find("enemy0").transform.position.x;
        Play.Frames(30);
        Assert.True(Play.Find("enemy0").transform.position.x < x);
    }

    [Fact]
    public void ClearingALevelSavesItsMedalAndUnlocksTheNext()
    {
        Play.Boot("Stage_1_1", 2, 2);

        Assert.True(Play.Until(() =>
        {
            // Each round taps every zombie on screen and then runs five frames, for up to 1000
            // rounds.
            Play.TapZombies();
            return Play.FindSprite("LevelComplete") != null;
        }, 1000));

        Assert.Equal(0, GM.numberEnemy);
        Assert.True(GM.currentCoin > 0);
        Data.LoadData();
        // Clearing level 2 raises the unlocked count from 2 to 3 and stores its medal at index 1,
        // one less than the level number.
        Assert.Equal(3, GM.numberLevelUnlock);
        Assert.Equal(GM.currentRank, GM.listMedalLevel[1]);
        Assert.Equal(3, GM.currentLevel);
        Play.TapOn(Play.FindSprite("nextButton"));
        Assert.True(Play.Until(() => GM.map is Map13));
    }

    [Fact]
    public void AZombieThatEscapesLosesTheLevelAndRetryReloadsIt()
    {
        Play.Boot("Stage_1_1", 2, 2);

        // With no taps, a zombie gets through and GameOver appears.
        Assert.True(Play.Until(() => Play.FindSprite("GameOver") != null));
        Play.TapOn(Play.FindSprite("resume"));

        // Retry reloads the scene, which is shown by timeSinceLevelLoad dropping back below 0.1 s.
        Assert.True(Play.Until(() => Time.timeSinceLevelLoad < 0.1f, 200));
        Assert.Null(Play.FindSprite("GameOver"));
        Assert.Equal(2, GM.currentLevel);
    }

    [Fact]
    public void ThePauseButtonStopsTheLevelUntilResume()
    {
        Play.Boot("Stage_1_1", 2, 2);
        Assert.True(Play.Until(() => Play.Find("enemy0") != null));

        Play.TapOn(Play.Find("pause"));
        Play.Frames(1);
        Assert.NotNull(Play.FindSprite("LevelPause"));
        float x = Play.Find("enemy0").transform.position.x;
        Play.Frames(30);
        // While paused, the zombie does not move at all.
        Assert.Equal(x, Play.Find("enemy0").transform.position.x);

        Play.TapOn(Play.FindSprite("resume"));
        Assert.Null(Play.FindSprite("LevelPause"));
        Play.Frames(30);
        Assert.True(Play.Find("enemy0").transform.position.x < x);
    }

    [Fact]
    public void TheFirstPlayOfLevelOneShowsTheTapTutorialUntilOk()
    {
        Play.Boot("Stage_1_1", 1, 1);

        Assert.True(Play.Until(() => Play.Find("TutorialBG") != null, 200));
        // The tutorial flag stays raised for as long as the tutorial is shown.
        Assert.True(Event.STAGE_TUT_TIME.isHanddle);
        Play.TapOn(Play.Find("Ok"));
        Play.Frames(1);

        Assert.Null(Play.Find("TutorialBG"));
        Assert.False(Event.STAGE_TUT_TIME.isHanddle);
    }

    [Fact]
    public void TheSlashTutorialOfLevelThreeEnablesSlashAndClosesInTime()
    {
        Play.Boot("Stage_1_1", 3, 3);

        Assert.True(Play.Until(() => Play.FindSprite("TextSlashTut") != null, 200));
        Assert.True(GM.enableSlash);
        // The slash tutorial stays up for 300 frames and closes within the next 120.
        Assert.False(Play.Until(() => Play.FindSprite("TextSlashTut") == null, 5 * 60));
        Assert.True(Play.Until(() => Play.FindSprite("TextSlashTut") == null, 2 * 60));
    }

    [Fact]
    public void TheStageKeysPauseReloadLoseAndClear()
    {
        Play.Boot("Stage_1_1", 2, 2);
        // Running 130 frames first makes the keys act on a level that is already running.
        Play.Frames(130);

        Play.Key(KeyCode.Z);
        Assert.NotNull(Play.FindSprite("LevelPause"));
        // A closes the pause and reloads the level, as the reset time shows.
        Play.Key(KeyCode.A);
        Assert.Null(Play.FindSprite("LevelPause"));
        Assert.True(Play.Until(() => Time.timeSinceLevelLoad < 0.1f, 200));

        Play.Frames(130);
        Play.Key(KeyCode.D);
        Assert.NotNull(Play.FindSprite("GameOver"));

        // A fresh boot leaves the GameOver screen that D brought up.
        Play.Boot("Stage_1_1", 2, 2);
        Play.Frames(130);
        Play.Key(KeyCode.S);
        Assert.True(Play.Until(() => Play.FindSprite("LevelComplete") != null, 600));
    }
}
