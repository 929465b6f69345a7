/*
 * Checks the rules a level rests on, mostly on objects built by hand after Play.Boot: medals from
 * GM.estimateRank, the grid a ReadMapFile reads, the defences a Map11 places, and how zombies and
 * effects advance frame by frame through Engine.Frame.
 */
using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules a level rests on: medals, map files, defences, zombies and their effects.
/// </summary>
public class MapRuleTests
{
    /// <summary>
    /// For level 12, 8 defences left give 3 medals, 6 or 7 give 2, 3 to 5 give 1 and 2 give 0.
    /// Level 13 asks for fewer: 6 give 3 medals and 1 gives 0.
    /// </summary>
    [Theory]
    [InlineData(12, 8, 3)]
    [InlineData(12, 7, 2)]
    [InlineData(12, 6, 2)]
    [InlineData(12, 5, 1)]
    [InlineData(12, 3, 1)]
    [InlineData(12, 2, 0)]
    [InlineData(13, 6, 3)]
    [InlineData(13, 5, 2)]
    [InlineData(13, 4, 2)]
    [InlineData(13, 3, 1)]
    [InlineData(13, 2, 1)]
    [InlineData(13, 1, 0)]
    public void TheMedalCountsTheDefencesLeft(int level, int defences, int medal)
    {
        GM.currentLevel = level;
        GM.map = new Map();
        GM.map.numDefRemain = defences;

        GM.estimateRank();

        Assert.Equal(medal, GM.currentRank);
    }

    [Fact]
    public void AMapFileFillsRowsFromTheTop()
    {
        Play.Boot();
        ReadMapFile reader = new ReadMapFile();

        int[,] map = reader.Load("Map/Map11");

        Assert.Equal(14, reader.maxLine);
        Assert.Equal(0, map[6, 0]);
        Assert.Equal(2, map[1, 0] / 100);
        Assert.Equal(2, map[0, 13] / 100);
        // A map file that does not exist gives null rather than an exception.
        Assert.Null(reader.Load("Map/NoSuchMap"));
    }

    static Map LevelOneMap()
    {
        Play.Boot();
        GM.currentLevel = 1;
        GM.currentLevelScale = 1f;
        return new Map11();
    }

    [Fact]
    public void TheMapBuildsADefenceForEachDefenceCell()
    {
        Map map = LevelOneMap();

        Assert.Equal(10, map.NumDefDefault);
        // Counts the tile objects above row 1's y; these ten match NumDefDefault.
        Assert.Equal(10, Engine.Objects().FindAll(o => o.name.StartsWith("tiles") && o.transform.position.y > map.mapObjPosY[1, 0]).Count);
    }

    [Fact]
    public void TheMapLeavesNoMeasuringTileOnScreen()
    {
        LevelOneMap();

        Assert.Null(Play.Find("tmp"));
    }

    [Fact]
    public void AZombieAtADefenceStopsAndTakesOneHitPointEachAttack()
    {
        Map map = LevelOneMap();
        GameObject box = new GameObject("box");
        box.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[0])[0];
        Defence defence = new Defence(1, 0, box, 0, 0);
        Enemy enemy = map.CreateEnemy(0, box.transform.position);
        Defence[] defences = new Defence[] { defence };
        int before = defence.defenceScore;

        // Eight attack frames of 160 ms: one hit every 1.28 s.
        for (int i = 0; i < 160; i++)
        {
            // The zombie is created on the box, so every one of the 160 frames is an attack frame
            // and Update gives 1.
            Assert.Equal(1, enemy.Update(defences, null, null));
            Engine.Frame();
        }

        Assert.Equal(box.transform.position.x, enemy.Position.x);
        // 160 frames at 60 a second last about 2.67 s, or 2.08 hits at 1.28 s each, so 2 or 3 land
        // depending on where the first hit falls.
        Assert.InRange(defence.defenceScore, before - 3, before - 2);
    }

    [Fact]
    public void AZombieOfTypeSixIsBuiltAndWalksAtTheRunnersSpeed()
    {
        Play.Boot();
        GM.currentLevel = 4;
        GM.currentLevelScale = 1f;
        new MapBoss11();
        // No map has art for type 6, so it borrows type 4's sprites.
        foreach (ArrayList list in new[] { Enemy.listMoveSprite, Enemy.listMoveBriSprite, Enemy.listDieSprite, Enemy.listAttackSprite, Enemy.listAttackBriSprite, Enemy.listRunSprite, Enemy.listRunBriSprite })
        {
            // Each sprite list is padded to seven entries so that index 6 exists, and that entry
            // is then given type 4's sprites.
            while (list.Count < 7)
                list.Add(null);
            list[6] = list[4];
        }
        Enemy zombie = new Enemy("enemy6", 6, Vector3.one, Vector3.zero);
        float x = zombie.Position.x;

        zombie.Update(null, null, null);

        // One update moves the zombie GM.unit / 60 to the left, which is one unit a second at 60
        // frames; the check is to four decimal places.
        Assert.Equal(x - GM.unit / 60, zombie.Position.x, 4);
    }

    [Fact]
    public void AOneShotSparkAtSixtyFramesASecondEndsAfterOnePass()
    {
        Play.Boot();
        Effect spark = new Effect(6, Vector3.zero, false);
        int updates = 0;

        // Eight frames of 10 ms: the last is due 70 ms in, the fifth frame of 1/60 s.
        while (spark.isLive && updates < 60)
        {
            spark.Update();
            Engine.Frame();
            updates++;
        }

        // The 60-update cap stops a spark that never ends from looping forever, and the range of 5
        // or 6 allows for the last frame landing on either side of 70 ms.
        Assert.InRange(updates, 5, 6);
        Assert.Null(Play.Find("effect6"));
    }
}
