/*
 * Stores progress with Data.SaveData(false), overwrites or resets some of the GM values, then
 * reads them back with Data.LoadData to check what the round trip keeps, merges and pads.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class DataTests
{
    [Fact]
    public void ProgressSavedIsLoadedBackWithDuplicateItemsMerged()
    {
        Play.Boot();
        GM.numberLevelUnlock = 3;
        GM.listMedalLevel[0] = 2;
        GM.totalCoin = 40;
        GM.enableSlash = true;
        GM.listItem = new ArrayList { 101, 102, 101 };
        GM.listNumberItem = new ArrayList { 2, 1, 3 };
        Data.SaveData(false);

        GM.numberLevelUnlock = 1;
        GM.totalCoin = 0;
        GM.enableSlash = false;
        GM.listItem = new ArrayList();
        Data.LoadData();

        Assert.Equal(3, GM.numberLevelUnlock);
        Assert.Equal(2, GM.listMedalLevel[0]);
        Assert.Equal(40, GM.totalCoin);
        Assert.True(GM.enableSlash);
        // The two entries for item 101 become one, kept at its first place, and their counts 2 and
        // 3 add up to the 5 below.
        Assert.Equal(new ArrayList { 101, 102 }, GM.listItem);
        Assert.Equal(new ArrayList { 5, 1 }, GM.listNumberItem);
    }

    [Fact]
    public void AnOlderSaveWithFewerMedalsIsPadded()
    {
        Play.Boot();
        GM.listMedalLevel = new int[] { 3, 1 };
        Data.SaveData(false);
        Data.LoadData();

        // A saved medal array shorter than GM.totalLevel + 1 comes back grown to that length, with
        // -1 in each new place.
        Assert.Equal(GM.totalLevel + 1, GM.listMedalLevel.Length);
        Assert.Equal(new[] { 3, 1, -1 }, GM.listMedalLevel[0..3]);
    }
}
