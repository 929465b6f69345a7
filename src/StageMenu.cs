/// <summary>
/// Builds the in-stage HUD: a pause button near the top right that raises STAGE_PAUSE with value 1,
/// and a coin background, icon and count text near the top. The constructor sets GM.currentCoin to
/// 0 and draws that count. Each Update redraws the count from GM.currentCoin and updates the pause
/// button, so coins gained elsewhere appear on the next frame. Reset is empty, so a reused menu
/// keeps its objects.
/// </summary>
public class StageMenu
{
  public GameButton jumpButton;
  public GameButton attackButton;
  public GameButton useWeaponButton;
  public GameButton moveLeft;
  public GameButton moveRight;
  private GameButton pauseButton;
  private CustomText coin;

  public StageMenu()
  {
    this.pauseButton = new GameButton("pause", ResourcePath.PauseBtnPath, new UnityEngine.Vector3(GM.width / 2f - GM.unit * 1.5f, GM.height / 2f - GM.unit * 1.1f, ObjectDeep.StageMenuDeep), new UnityEngine.Vector3(GM.unit / 4.5f, GM.unit / 4.5f, 1f), 2);
    this.pauseButton.ButtonTapEvent = Event.STAGE_PAUSE;
    this.pauseButton.EventValue = 1;
    Image coinBG = new Image("UI/BGcoin", new UnityEngine.Vector3(GM.unit * 4.3f, GM.height / 2f - GM.unit * 1.1f, -3f), new UnityEngine.Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1f));
    Image coinIcon = new Image("Item/coinGold", new UnityEngine.Vector3(GM.unit * 2.5f, GM.height / 2f - GM.unit * 1.1f, -3.1f), new UnityEngine.Vector3(GM.unit / 1.9f, GM.unit / 1.8f, 1f));
    this.coin = new CustomText("34", GM.unit * 1.8f, -3.1f, CustomText.LEFT, false, 1);
    GM.currentCoin = 0;
    this.coin.Update(GM.currentCoin.ToString(), new UnityEngine.Vector3(GM.unit * 3.4f, GM.height / 2f - GM.unit * 1.1f, -4f), 100f, CustomText.LEFT);
  }

  public void Update()
  {
    this.coin.Update(GM.currentCoin.ToString(), new UnityEngine.Vector3(GM.unit * 3.4f, GM.height / 2f - GM.unit * 1.1f, -4f), 100f, CustomText.LEFT);
    this.pauseButton.Update();
  }

  public void Reset()
  {
  }
}
