using GoogleMobileAds.Api;
using UnityEngine;

/// <summary>
/// The main menu: a button for each unlocked level, a shop button and the banner ad.
/// MainMenuEvent acts on the events the buttons raise.
/// </summary>
public class MainMenuController : MonoBehaviour
{
    // Hidden by GameStageController while a level is played.
    public static BannerView bannerView;
    private GameButton[] listLevelButton;
    private GameButton shopButton;

    private void RequestBanner()
    {
        string adUnitId = "ca-app-pub-0000000000000000/0000000000";
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }

    void Start()
    {
        GM.Init();
        Data.LoadData();
        if (bannerView == null)
            RequestBanner();
        else
            bannerView.Show();
        // Eight level buttons a row from the top left; each raises PLAY_EVENT with its level.
        Sprite[] listSpriteLevel = Resources.LoadAll<Sprite>("UI/stage1");
        listLevelButton = new GameButton[GM.numberLevelUnlock];
        for (int i = 0; i < listLevelButton.Length; i++)
        {
            Vector3 pos = new Vector3(-GM.width / 2 + GM.unit * (2.5f + 2f * (i % 8)), GM.height / 2 - GM.unit * (2.5f + 2f * (i / 8)), -1f);
            listLevelButton[i] = new GameButton("level" + (i + 1), listSpriteLevel[i % 24], null, pos, new Vector3(GM.unit * 1.2f, GM.unit * 1.2f, 1), 2);
            listLevelButton[i].ButtonTapEvent = Event.PLAY_EVENT;
            listLevelButton[i].EventValue = i + 1;
        }
        shopButton = new GameButton("shop", ResourcePath.bShopPath, new Vector3(GM.width / 2 - GM.unit * 2, -GM.height / 2 + GM.unit * 2, -1f), new Vector3(GM.unit * 1.2f, GM.unit * 1.2f, 1), 2);
        shopButton.ButtonTapEvent = Event.MAIN_SHOP_EVENT;
    }

    void Update()
    {
        for (int i = 0; i < listLevelButton.Length; i++)
            listLevelButton[i].Update();
        shopButton.Update();
    }
}
