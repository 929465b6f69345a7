using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The shop: a button for each item the game knows with the number owned under it, the coins and
/// diamonds held and a home button. A tap on an item opens ItemDialog, whose buy button spends
/// coins (items 1xx) or diamonds (items 2xx) at the price below and saves.
/// </summary>
public class ShopController : MonoBehaviour
{
    // 101 beam, 102 stone box, 103 ice box, 207 time freezer, 208 ruby box.
    private static int[] listId = { 101, 102, 103, 207, 208 };
    // Prices by the index in listId: coins for 1xx, diamonds for 2xx.
    private static int[] listPrice = { 10, 10, 15, 3, 5 };
    private GameButton[] listItemButton;
    private CustomText[] listNumberText;
    private CustomText coinText;
    private CustomText diamondText;
    private GameButton homeButton;
    private ItemDialog dialog;
    private Event HOME_EVENT = new Event();
    private Event BUY_EVENT = new Event();

    void Start()
    {
        GM.Init();
        Data.LoadData();
        // A row of item buttons across the middle, each raising SHOP_ITEM_TAP_EVENT with its id.
        listItemButton = new GameButton[listId.Length];
        listNumberText = new CustomText[listId.Length];
        for (int i = 0; i < listId.Length; i++)
        {
            Vector3 pos = new Vector3(GM.unit * 3 * (i - 2), GM.unit, -1f);
            listItemButton[i] = new GameButton("item" + listId[i], IconPath(listId[i]), pos, new Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1), 1);
            listItemButton[i].ButtonTapEvent = Event.SHOP_ITEM_TAP_EVENT;
            listItemButton[i].EventValue = listId[i];
            listNumberText[i] = new CustomText("0", GM.unit, -1.1f, CustomText.CENTER, false, 1);
        }
        coinText = new CustomText("0", GM.unit * 1.5f, -1f, CustomText.LEFT, false, 1);
        diamondText = new CustomText("0", GM.unit * 1.5f, -1f, CustomText.LEFT, false, 1);
        homeButton = new GameButton("home", ResourcePath.homeBtnPath, new Vector3(-GM.width / 2 + GM.unit * 2, -GM.height / 2 + GM.unit * 2, -1f), new Vector3(GM.unit / 2.7f, GM.unit / 2.7f, 1), 2);
        homeButton.ButtonTapEvent = HOME_EVENT;
        ShowNumbers();
    }

    /// <summary>
    /// As ItemButton: items 1xx by id % 100 - 1, items 2xx by id % 100 - 7.
    /// </summary>
    private static string IconPath(int id)
    {
        return id / 100 == 1 ? ResourcePath.listItemButtonPath[id % 100 - 1] : ResourcePath.listItemButtonDiaPath[id % 100 - 7];
    }

    /// <summary>
    /// The count under each item (an item never owned, -1, shows 0), coins top left, diamonds top
    /// right.
    /// </summary>
    private void ShowNumbers()
    {
        for (int i = 0; i < listId.Length; i++)
        {
            int number = System.Math.Max(ItemManager.GetNumberItem(listId[i]), 0);
            listNumberText[i].Update(number.ToString(), listItemButton[i].Position - new Vector3(0, GM.unit * 1.5f, 0), 100, CustomText.CENTER);
        }
        coinText.Update(GM.totalCoin.ToString(), new Vector3(-GM.width / 2 + GM.unit, GM.height / 2 - GM.unit, 0), 100, CustomText.LEFT);
        diamondText.Update(GM.totalDiamond.ToString(), new Vector3(GM.unit * 4, GM.height / 2 - GM.unit, 0), 100, CustomText.LEFT);
    }

    void Update()
    {
        // An open dialog takes the touches; the buttons under it wait.
        if (dialog != null && dialog.isLive)
        {
            dialog.Update();
        }
        else
        {
            for (int i = 0; i < listItemButton.Length; i++)
                listItemButton[i].Update();
            homeButton.Update();
        }
        if (Event.SHOP_ITEM_TAP_EVENT.isHanddle)
        {
            Event.SHOP_ITEM_TAP_EVENT.isHanddle = false;
            int id = Event.SHOP_ITEM_TAP_EVENT.type;
            // The dialog places and destroys the icon, and copies the buy button's sprite, event
            // and value into its own button, so the one made here goes at once.
            GameObject icon = new GameObject("icon" + id);
            icon.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(IconPath(id));
            icon.transform.localScale = new Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1);
            GameButton buy = new GameButton("buy", "UI/buyButton", Vector3.zero, new Vector3(GM.unit, GM.unit, 1), 2);
            buy.ButtonTapEvent = BUY_EVENT;
            buy.EventValue = id;
            dialog = new ItemDialog(id, icon, buy, ObjectDeep.pauseMenuDeep);
            buy.Destroy();
        }
        if (BUY_EVENT.isHanddle)
        {
            BUY_EVENT.isHanddle = false;
            Buy(BUY_EVENT.type);
        }
        if (HOME_EVENT.isHanddle)
        {
            HOME_EVENT.isHanddle = false;
            SceneManager.LoadScene("MainMenu");
        }
    }

    /// <summary>
    /// Too few coins or diamonds change nothing.
    /// </summary>
    private void Buy(int id)
    {
        int price = listPrice[System.Array.IndexOf(listId, id)];
        bool byCoin = id / 100 == 1;
        if ((byCoin ? GM.totalCoin : GM.totalDiamond) < price)
            return;
        if (byCoin)
            GM.totalCoin -= price;
        else
            GM.totalDiamond -= price;
        if (ItemManager.GetNumberItem(id) >= 0)
            ItemManager.PlusItem(id, 1);
        else
            ItemManager.AddItem(id, 1);
        Data.SaveData(false);
        ShowNumbers();
    }
}
