using System.Collections;
using UnityEngine;
using Xunit;

/// <summary>
/// Zombies and effects driven by the test as their caller: a zombie of type 6 and a one-shot effect.
/// </summary>
public class ZombieCases
{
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
            while (list.Count < 7)
                list.Add(null);
            list[6] = list[4];
        }
        Enemy zombie = new Enemy("enemy6", 6, Vector3.one, Vector3.zero);
        float x = zombie.Position.x;

        zombie.Update(null, null, null);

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

        Assert.InRange(updates, 5, 6);
        Assert.Null(Play.Find("effect6"));
    }
}
