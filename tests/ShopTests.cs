/*
 * Buys items through the Shop scene, opened by tapping the main menu's shop button, then reloads
 * the save to check that balances and item counts persisted.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The shop, opened from the main menu: an item's dialog and its buy button.
/// </summary>
public class ShopTests
{
    static void OpenShop(int coins, int diamonds)
    {
        Play.Boot();
        GM.totalCoin = coins;
        GM.totalDiamond = diamonds;
        // The chosen balances go into the fresh save folder before the shop opens.
        Data.SaveData(false);
        Play.TapOn(Play.Find("shop"));
        Play.Frames(1);
        Assert.Equal("Shop", Engine.SceneName);
    }

    static void Buy(int id)
    {
        Play.TapOn(Play.Find("item" + id));
        Play.TapOn(Play.Find("buyBtn"));
        // buyBtn disappears when the dialog closes, whether or not the purchase succeeded.
        Assert.Null(Play.Find("buyBtn"));
    }

    /// <summary>
    /// Item 101 costs 10 coins (25 → 5 after two buys) and item 207 costs 3 diamonds (7 → 1).
    /// </summary>
    [Theory]
    [InlineData(101, 25, 0, 5, 0)]
    [InlineData(207, 0, 7, 0, 1)]
    public void BuyingTwiceSpendsThePriceEachTimeAndSavesTheCount(int id, int coins, int diamonds, int coinsLeft, int diamondsLeft)
    {
        OpenShop(coins, diamonds);

        Buy(id);
        Buy(id);

        Assert.Equal(2, ItemManager.GetNumberItem(id));
        Data.LoadData();
        Assert.Equal(coinsLeft, GM.totalCoin);
        Assert.Equal(diamondsLeft, GM.totalDiamond);
        Assert.Equal(2, ItemManager.GetNumberItem(id));
        // The count is drawn under the item.
        Vector3 item = Play.Find("item" + id).transform.position;
        GameObject count = Engine.Objects().Find(o => o.name == "char" && Mathf.Abs(o.transform.position.x - item.x) < GM.unit / 2);
        Assert.Equal("2", count.GetComponent<SpriteRenderer>().sprite.name);
    }

    [Theory]
    [InlineData(101, 9, 100)]
    [InlineData(207, 100, 2)]
    public void TooFewOfItsCurrencyBuysNothing(int id, int coins, int diamonds)
    {
        OpenShop(coins, diamonds);

        Buy(id);

        Data.LoadData();
        Assert.Equal(coins, GM.totalCoin);
        Assert.Equal(diamonds, GM.totalDiamond);
        // An item that was never bought reports -1, not 0.
        Assert.Equal(-1, ItemManager.GetNumberItem(id));
        Play.TapOn(Play.Find("home"));
        Play.Frames(1);
        Assert.Equal("MainMenu", Engine.SceneName);
    }
}
