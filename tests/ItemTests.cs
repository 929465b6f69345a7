/*
 * Drives levels through the engine loop to check the items and the slash. StartLevel saves a stock
 * of one item and opens a level from the main menu, ZombieOnScreen waits for the first zombie to
 * come into view, and Touch feeds one frame with a single finger. The later tests build a Map11 or
 * set the GM lists directly, to check the numbers under those features: hits taken, item counts
 * and the freeze's cost.
 */
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// The items in a level (beam, time freeze, item boxes) and the slash, then the rules under them.
/// </summary>
public class ItemTests
{
    /// <summary>
    /// Saves the items owned, then taps the level's button on the main menu.
    /// </summary>
    static void StartLevel(int level, int id, int number = 1)
    {
        Play.Boot("MainMenu", 1, level);
        // With number 0 nothing is added, so the level starts without that item, and the last test
        // then reads its count as -1.
        if (number > 0)
            ItemManager.AddItem(id, number);
        Data.SaveData(false);
        Play.TapOn(Play.Find("level" + level));
        Play.Frames(1);
    }

    static Enemy ZombieOnScreen()
    {
        // Waits until the first zombie's x is below GM.width / 2 - GM.unit. When Play.Until gives
        // false, the assert stops the test here.
        Assert.True(Play.Until(() => GM.map.listEnemy[0] != null && GM.map.listEnemy[0].Position.x < GM.width / 2 - GM.unit));
        return GM.map.listEnemy[0];
    }

    static void Touch(Vector3 world, TouchPhase phase)
    {
        // Each call runs exactly one engine frame with one touch at the screen point of the world
        // position, so a loop of calls counts frames.
        Engine.Frame(new Touch[] { Play.Touch(Camera.main.WorldToScreenPoint(world), phase) });
    }

    [Fact]
    public void AHoldLongerThanASecondShowsTheChargeAndItsReleaseFiresTheBeam()
    {
        StartLevel(2, 101);
        Enemy zombie = ZombieOnScreen();
        Vector3 at = zombie.Position - new Vector3(GM.unit * 4, 0, 0);

        Touch(at, TouchPhase.Began);
        // Began plus 65 Stationary touches make 66 frames, just past the 60 of one second, so the
        // charge effect is showing at the check below.
        for (int i = 0; i < 65; i++)
            Touch(at, TouchPhase.Stationary);
        Assert.NotNull(Play.Find("effect1"));
        Touch(at, TouchPhase.Ended);
        Play.Frames(10);

        Assert.Null(Play.Find("effect1"));
        Assert.Equal(0, ItemManager.GetNumberItem(101));
        // The zombie starts with 7 hits and the beam takes 5, spending the one item owned.
        Assert.Equal(7 - 5, zombie.EnemyTimeBeAttack);
    }

    [Fact]
    public void TheFreezerButtonStopsTheZombiesForFiveSeconds()
    {
        StartLevel(2, 207);
        Enemy zombie = ZombieOnScreen();

        Play.TapOn(Play.Find("itemBtn"));
        float x = zombie.Position.x;
        // After 299 frames the five seconds have not yet run out, so x is unchanged; 10 more
        // frames pass the end, and the zombie walks left again.
        Play.Frames(5 * 60 - 5);
        Assert.Equal(x, zombie.Position.x);
        Play.Frames(10);

        Assert.True(zombie.Position.x < x);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void ThePickerAfterTheIntroHardensEveryDefenceWithTheChosenBoxOrSkips(bool choose)
    {
        StartLevel(2, 102);
        Assert.True(Play.Until(() => Play.Find("box1") != null, 150));
        // LoadAll orders files by number value, so index 1 is the folder's second sprite, the one
        // a chosen box puts on every defence.
        Sprite stone = Resources.LoadAll<Sprite>("Stage/Desert/Object")[1];
        Defence[] defences = (Defence[])typeof(Map).GetField("listDefence", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GM.map);
        int[] points = defences.Select(d => d.defenceScore).ToArray();

        // The placeholder box and resume sprites overlap: each is tapped clear of the other.
        if (choose)
            Play.Tap(Play.Find("box1").transform.position + new Vector3(0, GM.unit / 2, 0));
        else
            Play.Tap(Play.FindSprite("resume").transform.position - new Vector3(0, GM.unit / 2, 0));
        Play.Frames(1);

        Assert.Null(Play.Find("box1"));
        Assert.Equal(choose ? 0 : 1, ItemManager.GetNumberItem(102));
        Assert.All(defences, d => Assert.Equal(choose, d.defenceObject.GetComponent<SpriteRenderer>().sprite == stone));
        // Choosing sets every defence to 8 points and spends the box; skipping leaves the points
        // as they were read before the tap.
        Assert.Equal(choose ? Enumerable.Repeat(8, points.Length) : points, defences.Select(d => d.defenceScore));
    }

    [Fact]
    public void FromTheSlashTutorialOnADragAcrossAZombieSlashesIt()
    {
        Play.Boot("Stage_1_1", 3, 3);
        Assert.True(Play.Until(() => Play.Find("Ok") != null, 200));
        Play.TapOn(Play.Find("Ok"));
        Play.Frames(1);
        Enemy zombie = ZombieOnScreen();

        Vector3 from = zombie.Position + new Vector3(0, GM.unit * 2, 0);
        Touch(from, TouchPhase.Began);
        Touch(from, TouchPhase.Moved);
        Touch(zombie.Position - new Vector3(0, GM.unit * 2, 0), TouchPhase.Ended);
        Play.Frames(2);

        Assert.NotNull(Engine.Objects().Find(o => o.name.StartsWith("slash")));
        Assert.Equal(7 - 1, zombie.EnemyTimeBeAttack);
    }

    [Fact]
    public void RDrawsASlashPFiresTheBeamOnItsSecondReleaseWithOneItemAndQFreezes()
    {
        StartLevel(2, 101, 2);
        Play.Frames(130);

        Play.Key(KeyCode.R);
        Assert.NotNull(Engine.Objects().Find(o => o.name.StartsWith("slash")));
        Play.Key(KeyCode.P);
        // The first P gives no beam, even 70 frames later. Only the second P fires one, spending
        // one of the two items.
        Play.Frames(70);
        Assert.Null(Engine.Objects().Find(o => o.name.StartsWith("light")));
        Play.Key(KeyCode.P);
        Assert.NotNull(Engine.Objects().Find(o => o.name.StartsWith("light")));
        Assert.Equal(1, ItemManager.GetNumberItem(101));

        Play.Key(KeyCode.Q);
        float x = GM.map.listEnemy[0].Position.x;
        Play.Frames(60);
        Assert.Equal(x, GM.map.listEnemy[0].Position.x);
    }

    [Fact]
    public void ItemsAreUsedAndAddedByIdAndOnlyBoxesAreCountedAsBoxes()
    {
        Play.Boot();
        GM.listItem = new ArrayList { 101, 102, 208, 207, 103 };
        GM.listNumberItem = new ArrayList { 2, 3, 1, 4, 0 };

        ItemManager.UseItem(101, 1);
        ItemManager.UseItem(103, 1);
        ItemManager.PlusItem(208, 2);
        ItemManager.PlusItem(202, 2);
        int[] ids = null, numbers = null;
        int boxes = ItemManager.findBoxsItem(ref ids, ref numbers);

        // Traced: 101 goes from 2 to 1, 103 stays at 0, 208 goes from 1 to 3, and 202, which is
        // not in the list, changes no count.
        Assert.Equal(new ArrayList { 1, 3, 3, 4, 0 }, GM.listNumberItem);
        // The boxes are 102, 103 and 208 in list order, holding 3, 0 and 3, which sum to the 6
        // returned; 101 and 207 are not counted.
        Assert.Equal(new[] { 3, 0, 3 }, numbers);
        Assert.Equal(6, boxes);
    }

    [Theory]
    [InlineData(1, 0, 7 - 1)]
    [InlineData(2, 0, 7 - 3)]
    [InlineData(0, 1, 7 - 5)]
    public void AZombieLosesOneHitToASlashThreeToASuperSlashAndFiveToTheBeam(int slash, int beam, int left)
    {
        Play.Boot();
        GM.currentLevel = 1;
        GM.currentLevelScale = 1f;
        Map map = new Map11();
        Enemy zombie = map.CreateEnemy(0, Vector3.zero);

        // Each case makes one Update call with either a slash of the given strength or a beam.
        // From 7 hits, strength 1 leaves 6, strength 2 leaves 4 and the beam leaves 2.
        zombie.Update(null, slash > 0 ? new Sparkle("slash", Vector3.zero, Vector3.one, Vector3.zero, slash, 80) : null, beam > 0 ? new LightBeam("light", Vector3.zero, Vector3.one) : null);

        Assert.Equal(left, zombie.EnemyTimeBeAttack);
    }

    [Theory]
    [InlineData(1, true, 0)]
    [InlineData(0, false, -1)]
    public void TheFreezeSpendsOneFreezerOrIsCancelledWithNone(int owned, bool frozen, int left)
    {
        StartLevel(2, 207, owned);
        Play.Frames(130);

        // The freeze is requested by setting its event directly. One frame later, a freezer owned
        // keeps the freeze on and is spent; with none owned, the freeze is turned off and the
        // count reads -1.
        Event.STAGE_TIME_FREEZE.isHanddle = true;
        Play.Frames(1);

        Assert.Equal(frozen, Event.STAGE_TIME_FREEZE.isHanddle);
        Assert.Equal(left, ItemManager.GetNumberItem(207));
    }
}
