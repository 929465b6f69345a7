using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Parts no screen creates, driven by the test as their caller: the player, a boss, the
/// confirm dialog and a map's moving object.
/// </summary>
public class PartsTests
{
    static Player NewPlayer(Vector3 pos, int id = 0)
    {
        GM.debugText = new GameObject("debug").AddComponent<Text>();
        GM.Player = new Player("player", id, new Vector3(GM.unit / 2, GM.unit / 2, 1), pos);
        return GM.Player;
    }

    /// <summary>
    /// Updates the player for some frames, landing it on a ground at y 0: it falls
    /// unless its caller stops it there.
    /// </summary>
    static void Step(Player player, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            player.Update();
            if (player.Position.y < 0)
            {
                player.Position = new Vector3(player.Position.x, 0, player.Position.z);
                player.Stop();
            }
            Engine.Frame();
        }
    }

    [Fact]
    public void ThePlayerWalksJumpsAndPlaysItsHurt()
    {
        Play.Boot();
        Player player = NewPlayer(new Vector3(-GM.unit * 4, 0, 0));
        float x = player.Position.x;

        // A walk step is a twelfth of a unit a frame.
        Event.STAGE_RIGHT_BUTTON_TAP_EVENT.isHanddle = true;
        Step(player, 12);
        Event.STAGE_RIGHT_BUTTON_TAP_EVENT.isHanddle = false;
        Assert.Equal(x + GM.unit, player.Position.x, 3);
        Assert.True(player.Direction);
        Event.STAGE_LEFT_BUTTON_TAP_EVENT.isHanddle = true;
        Step(player, 12);
        Event.STAGE_LEFT_BUTTON_TAP_EVENT.isHanddle = false;
        Assert.Equal(x, player.Position.x, 3);
        Assert.False(player.Direction);

        // Held, the jump rises over two units; released, it comes down to the ground.
        Event.STAGE_JUMP_BUTTON_TAP_EVENT.isHanddle = true;
        Step(player, 30);
        Event.STAGE_JUMP_BUTTON_TAP_EVENT.isHanddle = false;
        Assert.True(player.Position.y > GM.unit * 2);
        Step(player, 60);
        Assert.Equal(0, player.Position.y);

        // Hurt plays the first six death frames, 40 ms each, after a step back.
        Sprite[] dead = Resources.LoadAll<Sprite>("Player/Player_0/Dead");
        SpriteRenderer renderer = Play.Find("player").GetComponent<SpriteRenderer>();
        Event.PLAYER_HURT.isHanddle = true;
        Step(player, 1);
        Assert.Equal(x - GM.unit / 12, player.Position.x, 3);
        Assert.Same(dead[0], renderer.sprite);
        int frames = 1;
        while (Event.PLAYER_HURT.isHanddle)
        {
            Step(player, 1);
            frames++;
        }
        Assert.Same(dead[5], renderer.sprite);
        Assert.InRange(frames, 12, 13);
    }

    [Fact]
    public void ABossLosesTenHitPointsToAWeaponOncePerHurt()
    {
        Play.Boot();
        NewPlayer(new Vector3(-GM.unit * 4, 0, 0));
        Boss_1_1 boss = new Boss_1_1(1, new Vector3(GM.unit * 3, 0, 0));
        // An arrow (type 1) is not spent on contact: it stays over the boss.
        ArrayList weapons = new ArrayList { new Weapon(1, boss.Position) };
        SpriteRenderer bar = Play.Find("progressFront").GetComponent<SpriteRenderer>();
        float full = bar.bounds.size.x;

        boss.Update(weapons);
        Assert.Equal(90, boss.bosscurrentHP);
        while (boss.bossHurtTime != 0)
        {
            Engine.Frame();
            boss.Update(weapons);
            Assert.Equal(90, boss.bosscurrentHP);
        }
        // The bar is drawn at the start of each update, so it shows the loss from the next one.
        Assert.Equal(0.9f * full, bar.bounds.size.x, 3);
        Engine.Frame();
        boss.Update(weapons);

        Assert.Equal(80, boss.bosscurrentHP);
    }

    [Fact]
    public void AWeaponUseRaisesOneWeapon()
    {
        Play.Boot();
        // Player 1 raises its weapon on use frame 3; started off the stand frames' beat.
        Play.Frames(10);
        Player player = NewPlayer(new Vector3(-GM.unit * 4, 0, 0), 1);
        Event.PLAYER_USE_WEAPON.isHanddle = true;
        int raised = 0;
        while (Event.PLAYER_USE_WEAPON.isHanddle)
        {
            Step(player, 1);
            // The stage would create the weapon and lower the flag.
            if (Event.PLAYER_CREATE_WEAPON.isHanddle)
            {
                raised++;
                Event.PLAYER_CREATE_WEAPON.isHanddle = false;
            }
        }
        Assert.Equal(1, raised);
    }

    [Fact]
    public void ThePlayerDiesWithoutHoldingUpTheGame()
    {
        Play.Boot();
        Player player = NewPlayer(new Vector3(-GM.unit * 4, 0, 0));
        System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
        int frames = 0;
        while (!Event.STAGE_PAUSE.isHanddle && frames < 200)
        {
            player.Die();
            Engine.Frame();
            frames++;
        }
        // Eight death frames of 80 ms, the last held a second of game time: 1560 ms.
        Assert.InRange(frames, 94, 96);
        Assert.InRange(watch.ElapsedMilliseconds, 0, 900);
    }

    /// <summary>
    /// The boss classes by id 1's art, as a caller creates one, and its update with no player
    /// weapons.
    /// </summary>
    static dynamic NewBoss(System.Type type)
    {
        NewPlayer(new Vector3(-GM.unit * 4, 0, 0));
        return System.Activator.CreateInstance(type, 1, new Vector3(GM.unit * 3, 0, 0));
    }

    [Theory]
    [InlineData(typeof(Boss_1_3), true)]
    [InlineData(typeof(Boss_2_2), false)]
    [InlineData(typeof(Boss_2_3), true)]
    [InlineData(typeof(Boss_3_3), true)]
    [InlineData(typeof(Boss_4_1), false)]
    [InlineData(typeof(Boss_4_3), true)]
    public void AProjectileAttackFiresOneProjectile(System.Type type, bool second)
    {
        Play.Boot();
        dynamic boss = NewBoss(type);
        // As the boss's chooser starts its projectile attack: the start in milliseconds.
        int now = (int)(Time.timeSinceLevelLoad * 1000);
        if (second)
            boss.bossAttack2Time = now;
        else
            boss.bossAttackTime = now;
        ArrayList none = new ArrayList();

        while (boss.bossAttackTime + boss.bossAttack2Time > 0)
        {
            boss.Update(none);
            Engine.Frame();
        }

        Assert.Equal(1, (int)boss.listWeapon.Count);
    }

    [Theory]
    [InlineData(typeof(Boss_1_1))]
    [InlineData(typeof(Boss_1_2))]
    [InlineData(typeof(Boss_1_3))]
    [InlineData(typeof(Boss_2_1))]
    [InlineData(typeof(Boss_2_2))]
    [InlineData(typeof(Boss_2_3))]
    [InlineData(typeof(Boss_3_1))]
    [InlineData(typeof(Boss_3_2))]
    [InlineData(typeof(Boss_3_3))]
    [InlineData(typeof(Boss_4_1))]
    [InlineData(typeof(Boss_4_2))]
    [InlineData(typeof(Boss_4_3))]
    public void ABossWalksNoCloserThanTwoUnitsToThePlayer(System.Type type)
    {
        Play.Boot();
        // The player stands seven units to the boss's left.
        dynamic boss = NewBoss(type);
        ArrayList none = new ArrayList();

        for (int walks = 0; walks < 10; )
        {
            // The boss has ended its last action, so this update chooses the next one.
            boss.bossAttackTime = 0;
            boss.bossAttack2Time = 0;
            boss.bossRestTime = 0;
            boss.bossMoveStep = 0f;
            boss.Update(none);
            if (boss.bossMoveStep != 0)
            {
                walks++;
                Assert.InRange((float)-boss.bossMoveStep, 0f, GM.unit * 5 + 0.001f);
            }
        }
    }

    [Fact]
    public void TheBombBossFreezesThePlayerWhereItStands()
    {
        // A map gives the ground its bombs fall to.
        Play.Boot("Stage_1_1", 2, 2);
        Boss_2_3 boss = NewBoss(typeof(Boss_2_3));
        SpriteRenderer player = Play.Find("player").GetComponent<SpriteRenderer>();
        boss.bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
        ArrayList none = new ArrayList();

        Assert.True(Play.Until(() =>
        {
            boss.Update(none);
            return player.color.r == 0;
        }, 120));
    }

    [Fact]
    public void ABossProjectileHurtsThePlayerItMeets()
    {
        Play.Boot();
        Boss_1_1 boss = new Boss_1_1(1, new Vector3(GM.unit * 3, 0, 0));
        // Projectiles leave a quarter unit below the boss's centre and fly left.
        NewPlayer(new Vector3(-GM.unit * 3, -GM.unit / 4, 0));
        ArrayList none = new ArrayList();

        Assert.True(Play.Until(() =>
        {
            boss.Update(none);
            return Event.PLAYER_HURT.isHanddle;
        }));

        EnemyWeapon shot = (EnemyWeapon)boss.listWeapon[0];
        Assert.True(shot.isDie);
        Assert.Null(Play.Find("eWeapon"));
    }

    /// <summary>
    /// A touch on a button, with the dialog updated each frame as its owner would.
    /// </summary>
    static void Tap(ConfirmUI ui, string button)
    {
        Vector3 screen = Camera.main.WorldToScreenPoint(Play.Find(button).transform.position);
        Engine.Frame(new Touch[] { Play.Touch(screen, TouchPhase.Began) });
        ui.Update();
        Engine.Frame(new Touch[] { Play.Touch(screen, TouchPhase.Ended) });
        ui.Update();
    }

    [Fact]
    public void TheConfirmButtonsRaiseTheirEventsAndDestroyRemovesIt()
    {
        Play.Boot();
        Event ok = new Event();
        Event cancel = new Event();
        ConfirmUI ui = new ConfirmUI(0, Vector3.zero, ok, cancel);

        Tap(ui, "Ok");
        Assert.True(ok.isHanddle);
        Assert.False(cancel.isHanddle);
        Tap(ui, "cancel");
        Assert.True(cancel.isHanddle);

        ui.Destroy();
        Assert.Null(Play.Find("confirmBG"));
        Assert.Null(Play.Find("Ok"));
        Assert.Null(Play.Find("cancel"));
    }

    [Fact]
    public void ABombIsRemovedWhenItsBlastEnds()
    {
        // A map gives the ground the bomb falls to.
        Play.Boot("Stage_1_1", 2, 2);
        NewPlayer(new Vector3(-GM.unit * 6, 0, 0));
        EnemyWeapon bomb = new EnemyWeapon("bomb", 1, Vector3.zero);
        bomb.setTime = 1000;

        Assert.True(Play.Until(() =>
        {
            bomb.Update();
            return bomb.isDie;
        }, 300));
        Assert.Null(Play.Find("effect2"));
    }

    [Fact]
    public void ABombBlastsWhenItsDelayIsUp()
    {
        Play.Boot("Stage_1_1", 2, 2);
        NewPlayer(new Vector3(-GM.unit * 6, 0, 0));
        // Set half a second into the level, 300 ms are 18 frames.
        Play.Frames(30);
        EnemyWeapon bomb = new EnemyWeapon("bomb", 1, Vector3.zero);
        bomb.setTime = 300;

        int frames = 0;
        while (Play.Find("effect2") == null && frames < 120)
        {
            Engine.Frame();
            bomb.Update();
            frames++;
        }
        Assert.InRange(frames, 18, 19);
    }

    [Fact]
    public void AMovingObjectTurnsAtTheEndsOfItsRange()
    {
        // Level 2's map has one moving object with a range of two units either side.
        Play.Boot("Stage_1_1", 2, 2);
        MovingObject moving = (MovingObject)GM.map.listMovingObj[0];
        float step = GM.unit / 40;
        float Offset() => moving.movingObject.transform.position.x - moving.rootVector.x;

        Assert.True(Play.Until(() => moving.moveVector.x < 0, 200));
        Assert.InRange(Offset(), GM.unit * 2 - 0.001f, GM.unit * 2 + step);
        Assert.True(Play.Until(() => moving.moveVector.x > 0, 200));
        Assert.InRange(Offset(), -GM.unit * 2 - step, -GM.unit * 2 + 0.001f);
    }
}
