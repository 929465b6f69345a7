/*
 * Runs one stage scene frame by frame. Start calls Init, which sets up GM, loads saved data, picks
 * the map for GM.currentLevel and builds the menu and background, then requests a rewarded video
 * and starts the music. Update is a chain of checks on the shared static Event flags: a spinning
 * level title, an optional tutorial, the pre-stage item menu or pause menu, the time freeze, the
 * enemy-cleared countdown to STAGE_CLEAR, and loss, next-level and back-home handling. Buttons,
 * menus and other objects raise the flags and most are cleared here once handled, so the order of
 * the checks decides which one wins in a frame.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStageController : MonoBehaviour
{
  /// <summary>
  /// Stage-clear countdown. It is -1 while enemies remain, then the millisecond time at which
  /// GM.numberEnemy reached zero, then -2 once STAGE_CLEAR has been raised, so the countdown cannot
  /// start again.
  /// </summary>
  private int timeFinishStage = -1;
  private int timeBeginStage = -1;
  private Event LEVEL_PAUSE = new Event();
  private Player player;
  private StageBase stage;
  private Map map;
  private StageMenu menu;
  private System.Collections.ArrayList listWeapon;
  private PauseMenu pauseMenu;
  public Text debugText;
  private Image gameClearText;
  private GameObject overlayBG;
  private Sprite[] listSpriteLevel;
  private Image gameLevelText;
  private TutorialScreen tut;
  private bool isTut;
  private bool isLevelSpin;
  private int GameState;
  private int[] listItemBox;
  private int[] listNumItemBox;
  private int sumBox;
  /// <summary>
  /// Set once a rewarded video has been shown; while it is true GameOver is not called again, until
  /// restartAllData clears it.
  /// </summary>
  private bool doneAd;
  public static AudioSource auBG;
  public static AudioSource auVictory;
  public static AudioSource auVictorySong;
  private RewardBasedVideoAd rewardBasedVideo;

  private void RequestRewardBasedVideo()
  {
    string adUnitId = "ca-app-pub-0000000000000000/0000000000";
    this.rewardBasedVideo = RewardBasedVideoAd.Instance;
    AdRequest request = new AdRequest.Builder().Build();
    this.rewardBasedVideo.LoadAd(request, adUnitId);
  }

  /// <summary>
  /// loadAudio must run before the Play and isPlaying calls, because it creates the three static
  /// audio sources.
  /// </summary>
  private void Start()
  {
    this.Init();
    this.RequestRewardBasedVideo();
    if (MainMenuController.bannerView != null)
      MainMenuController.bannerView.Hide();
    this.loadAudio();
    GameStageController.auBG.Play();
    if (GameStageController.auVictorySong.isPlaying)
      GameStageController.auVictorySong.Stop();
    this.listSpriteLevel = Resources.LoadAll<Sprite>("UI/stage1");
  }

  private void Init()
  {
    GM.Init();
    GM.debugText = this.debugText;
    Data.LoadData();
    // A saved level of 0 is treated as the last of the 24 levels.
    if (GM.currentLevel == 0)
      GM.currentLevel = 24;
    GM.currentLevelScale = 1f;
    // Levels above 12 are drawn at 0.7 scale.
    if (GM.currentLevel > 12)
      GM.currentLevelScale = 0.7f;
    this.stage = new Stage11();
    // There is one map per level number, with a boss map every fourth level (4, 8, 12 and so on).
    // A level outside 1 to 35 leaves map unchanged, which is null on the first call.
    if (GM.currentLevel == 1)
      this.map = new Map11();
    if (GM.currentLevel == 2)
      this.map = new Map12();
    if (GM.currentLevel == 3)
      this.map = new Map13();
    if (GM.currentLevel == 4)
      this.map = new MapBoss11();
    if (GM.currentLevel == 5)
      this.map = new Map14();
    if (GM.currentLevel == 6)
      this.map = new Map15();
    if (GM.currentLevel == 7)
      this.map = new Map16();
    if (GM.currentLevel == 8)
      this.map = new MapBoss12();
    if (GM.currentLevel == 9)
      this.map = new Map17();
    if (GM.currentLevel == 10)
      this.map = new Map18();
    if (GM.currentLevel == 11)
      this.map = new Map19();
    if (GM.currentLevel == 12)
      this.map = new MapBoss13();
    if (GM.currentLevel == 13)
      this.map = new Map21();
    if (GM.currentLevel == 14)
      this.map = new Map22();
    if (GM.currentLevel == 15)
      this.map = new Map23();
    if (GM.currentLevel == 16)
      this.map = new MapBoss21();
    if (GM.currentLevel == 17)
      this.map = new Map24();
    if (GM.currentLevel == 18)
      this.map = new Map25();
    if (GM.currentLevel == 19)
      this.map = new Map26();
    if (GM.currentLevel == 20)
      this.map = new MapBoss22();
    if (GM.currentLevel == 21)
      this.map = new Map27();
    if (GM.currentLevel == 22)
      this.map = new Map28();
    if (GM.currentLevel == 23)
      this.map = new Map29();
    if (GM.currentLevel == 24)
      this.map = new MapBoss23();
    if (GM.currentLevel == 25)
      this.map = new Map31();
    if (GM.currentLevel == 26)
      this.map = new Map32();
    if (GM.currentLevel == 27)
      this.map = new Map33();
    if (GM.currentLevel == 28)
      this.map = new MapBoss31();
    if (GM.currentLevel == 29)
      this.map = new Map34();
    if (GM.currentLevel == 30)
      this.map = new Map35();
    if (GM.currentLevel == 31)
      this.map = new Map36();
    if (GM.currentLevel == 32)
      this.map = new MapBoss32();
    if (GM.currentLevel == 33)
      this.map = new Map37();
    if (GM.currentLevel == 34)
      this.map = new Map38();
    if (GM.currentLevel == 35)
      this.map = new Map39();
    // When Init runs again after the next-level fade, the existing menu and weapon list are kept.
    // StageMenu.Reset does nothing, so the menu objects carry over.
    if (this.menu == null)
      this.menu = new StageMenu();
    else
      this.menu.Reset();
    if (this.listWeapon == null)
      this.listWeapon = new System.Collections.ArrayList();
    GM.currentCoin = 0;
    // -1 makes Update stamp the start time on the first frame of normal play.
    GM.gameBeginTime = -1;
    // A time freeze of the level left, however it was left, ends with it.
    Event.STAGE_TIME_FREEZE.isHanddle = false;
    Event.STAGE_TIME_FREEZE.type = 0;
    GM.timeFreeze = 0;
    this.gameClearText = new Image("UI/StageClear", new Vector3(0.0f, GM.height / 1.5f, -3f), new Vector3(GM.unit * 3f, GM.unit * 3f, GM.unit));
    this.timeFinishStage = -1;
    // All stage timers below are milliseconds since scene load, and the title and tutorial delays
    // are measured from this value.
    this.timeBeginStage = (int) (Time.timeSinceLevelLoad * 1000.0);
    // findBoxsItem also fills the two box arrays used by the item menu. When sumBox is above zero,
    // the pre-stage item menu opens after the title or the tutorial.
    this.sumBox = ItemManager.findBoxsItem(ref this.listItemBox, ref this.listNumItemBox);
    Debug.Log("SumBox " + this.sumBox);
  }

  private void Update()
  {
    // Holding these keys raises stage events directly: A for next level, Z for pause, S for clear
    // with the victory sound, B for tutorial, D for lose, and Q for a five-second time freeze.
    // They fire on every frame the key is held.
    if (Input.GetKey(KeyCode.A))
      Event.STAGE_NEXT_LEVEL.isHanddle = true;
    if (Input.GetKey(KeyCode.Z))
    {
      Event.STAGE_PAUSE.isHanddle = true;
      Event.STAGE_PAUSE.type = 1;
    }
    if (Input.GetKey(KeyCode.S))
    {
      Event.STAGE_CLEAR.isHanddle = true;
      if (GameStageController.auBG.isPlaying)
        GameStageController.auBG.Stop();
      GameStageController.auVictory.Play();
      if (!GameStageController.auVictory.isPlaying)
        GameStageController.auVictorySong.Play();
    }
    if (Input.GetKey(KeyCode.B))
      Event.STAGE_TUT_TIME.isHanddle = true;
    if (Input.GetKey(KeyCode.D))
      Event.STAGE_LOSE.isHanddle = true;
    if (Input.GetKey(KeyCode.Q))
    {
      Event.STAGE_TIME_FREEZE.isHanddle = true;
      // Setting type to the current time marks the freeze as already started, so the item-207
      // check further down is skipped.
      Event.STAGE_TIME_FREEZE.type = (int) (Time.timeSinceLevelLoad * 1000.0);
      GM.timeFreeze = 5000;
    }
    // From 300 ms until the title is removed at 2000 ms, the level title is created at scale 0 and
    // then grown each frame.
    if ((int) (Time.timeSinceLevelLoad * 1000.0) - this.timeBeginStage > 300 && !this.isLevelSpin)
    {
      // The sprite index wraps every 24 levels, so level 25 shows the level-1 sprite.
      if (this.gameLevelText == null)
        this.gameLevelText = new Image(this.listSpriteLevel[(GM.currentLevel - 1) % 24], new Vector3(0.0f, 0.0f, -3f), new Vector3(0.0f, 0.0f, GM.unit));
      else if (this.gameLevelText.Scale < GM.unit * 2f)
      {
        // Each frame adds unit*2/36 to the scale and 20 degrees to the spin. Reaching unit*2
        // therefore takes 36 frames and makes two full turns (36 x 20 = 720 degrees).
        this.gameLevelText.Scale += (float) (GM.unit * 2.0 / 36.0);
        this.gameLevelText.Rotation += new Vector3(0.0f, 0.0f, 20f);
      }
    }
    // Runs once, 2000 ms in. It removes the title, and isLevelSpin stops the title from being
    // created again.
    if ((int) (Time.timeSinceLevelLoad * 1000.0) - this.timeBeginStage > 2000 && !this.isTut)
    {
      this.isTut = true;
      this.isLevelSpin = true;
      if (this.gameLevelText != null)
        this.gameLevelText.Destroy();
      this.gameLevelText = null;
      // A tutorial is shown only on level 1, 3, 5 or 9, when that level is the highest unlocked
      // and its medal entry is still below zero. Types 1 to 4 select TutTap, TutSlash,
      // TutSleepZombie or TutJumpZombie, and level 3 also turns slashing on. Otherwise the item
      // menu opens if sumBox is above zero.
      if (GM.numberLevelUnlock == 1 && GM.listMedalLevel[0] < 0 && GM.currentLevel == 1)
      {
        Event.STAGE_TUT_TIME.type = 1;
        Event.STAGE_TUT_TIME.isHanddle = true;
      }
      else if (GM.numberLevelUnlock == 3 && GM.listMedalLevel[2] < 0 && GM.currentLevel == 3)
      {
        Event.STAGE_TUT_TIME.type = 2;
        Event.STAGE_TUT_TIME.isHanddle = true;
        GM.enableSlash = true;
      }
      else if (GM.numberLevelUnlock == 5 && GM.listMedalLevel[4] < 0 && GM.currentLevel == 5)
      {
        Event.STAGE_TUT_TIME.type = 3;
        Event.STAGE_TUT_TIME.isHanddle = true;
      }
      else if (GM.numberLevelUnlock == 9 && GM.listMedalLevel[8] < 0 && GM.currentLevel == 9)
      {
        Event.STAGE_TUT_TIME.type = 4;
        Event.STAGE_TUT_TIME.isHanddle = true;
      }
      else if (this.sumBox > 0)
        Event.STAGE_USE_ITEM_BEFORE.isHanddle = true;
    }
    // While a tutorial runs, nothing else in Update executes; the frame that creates the tutorial
    // ends without updating it.
    if (Event.STAGE_TUT_TIME.isHanddle)
    {
      if (this.tut == null)
      {
        if (Event.STAGE_TUT_TIME.type == 1)
          this.tut = new TutTap();
        if (Event.STAGE_TUT_TIME.type == 2)
          this.tut = new TutSlash();
        if (Event.STAGE_TUT_TIME.type == 3)
          this.tut = new TutSleepZombie();
        if (Event.STAGE_TUT_TIME.type != 4)
          return;
        this.tut = new TutJumpZombie();
      }
      else
        this.tut.Update();
    }
    else
    {
      // Once the tutorial is finished and reports Die, it is dropped, and the item menu follows if
      // sumBox is above zero.
      if (this.tut != null && this.tut.Die)
      {
        this.tut = null;
        if (this.sumBox > 0)
          Event.STAGE_USE_ITEM_BEFORE.isHanddle = true;
      }
      // A live pause menu takes the whole frame. A finished one is released before the other
      // checks run.
      if (this.pauseMenu != null && this.pauseMenu.isLive)
        this.pauseMenu.Update();
      else
      {
        if (this.pauseMenu != null && !this.pauseMenu.isLive)
          this.pauseMenu = null;
        if (Event.STAGE_USE_ITEM_BEFORE.isHanddle)
        {
          if (this.pauseMenu != null)
            return;
          // Builds the pre-stage item menu from the per-box counts gathered in Init.
          this.pauseMenu = new PauseMenu(ObjectDeep.pauseMenuDeep, this.listNumItemBox);
        }
        else
        {
          // Applies the box type picked in the item menu once, then clears the request.
          if (Event.STAGE_CHANGE_ITEM_BEFORE.isHanddle)
          {
            this.map.changeBoxType(GM.currentBox);
            Event.STAGE_CHANGE_ITEM_BEFORE.isHanddle = false;
          }
          // STAGE_TIME_FREEZE.type holds the freeze start time in milliseconds, and 0 means the
          // freeze has not started. On its first frame the start is stamped and one item 207 is
          // used and saved. If there is none in stock, the freeze is cancelled at once.
          if (Event.STAGE_TIME_FREEZE.isHanddle)
          {
            int numberItem = ItemManager.GetNumberItem(207);
            if (Event.STAGE_TIME_FREEZE.type == 0)
            {
              Event.STAGE_TIME_FREEZE.type = (int) (Time.timeSinceLevelLoad * 1000.0);
              if (numberItem > 0)
              {
                ItemManager.UseItem(207, 1);
                Data.SaveData(false);
              }
              else
              {
                Event.STAGE_TIME_FREEZE.isHanddle = false;
                Event.STAGE_TIME_FREEZE.type = 0;
              }
            }
            // The freeze ends 5000 ms after its start. For example, one started at 12000 ms clears
            // on the first frame after 17000 ms.
            if ((int) (Time.timeSinceLevelLoad * 1000.0) - Event.STAGE_TIME_FREEZE.type > 5000)
            {
              Event.STAGE_TIME_FREEZE.isHanddle = false;
              Event.STAGE_TIME_FREEZE.type = 0;
            }
          }
          // The countdown starts only once, and only while this controller's own GameState field
          // is non-negative.
          if (GM.numberEnemy == 0 && this.timeFinishStage == -1 && this.GameState >= 0)
            this.timeFinishStage = (int) (Time.timeSinceLevelLoad * 1000.0);
          // The stage is cleared 3000 ms after the last enemy is gone. The value -2 fails both the
          // -1 test and the above-zero test, so this fires once per stage.
          if (this.timeFinishStage > 0 && (int) (Time.timeSinceLevelLoad * 1000.0) - this.timeFinishStage > 3000)
          {
            this.timeFinishStage = -2;
            Event.STAGE_CLEAR.isHanddle = true;
            if (GameStageController.auBG.isPlaying)
              GameStageController.auBG.Stop();
            GameStageController.auVictory.Play();
          }
          // During the clear sequence the map and menu keep updating, but the stage background
          // does not. The StageClear banner drops by unit/4 per frame until it reaches y = unit or
          // below.
          if (Event.STAGE_CLEAR.isHanddle)
          {
            if (!GameStageController.auVictorySong.isPlaying)
              GameStageController.auVictorySong.Play();
            if (this.gameClearText.Position.y > GM.unit)
              this.gameClearText.Position -= new Vector3(0.0f, GM.unit / 4f, 0.0f);
            this.map.Update(this.listWeapon);
            this.menu.Update();
          }
          else
          {
            if (Event.STAGE_LOSE.isHanddle)
            {
              // Range(0, 10) returns 0 to 9, so the values 0 to 2 give a 3-in-10 chance of showing
              // a rewarded video.
              if (!this.doneAd && UnityEngine.Random.Range(0, 10) < 3)
                this.GameOver();
              // The menu opened on a loss uses mode 3. The flag is then cleared, so the menu is
              // created only once.
              if (this.pauseMenu == null)
                this.pauseMenu = new PauseMenu(ObjectDeep.pauseMenuDeep, 3);
              Event.STAGE_LOSE.isHanddle = false;
            }
            // Next level and reset share one fade. A full-screen overlay starts transparent and
            // gains 0.01 alpha per frame, taking about 100 frames to become opaque. When it is
            // opaque, the flags are cleared, restartAllData reloads the stage scene and Init
            // rebuilds the level.
            if (Event.STAGE_NEXT_LEVEL.isHanddle || Event.STAGE_LOSE_RESET.isHanddle)
            {
              if (this.overlayBG == null)
              {
                this.overlayBG = new GameObject("overlay");
                this.overlayBG.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("OverlayScreen2");
                this.overlayBG.transform.position = new Vector3(0.0f, 0.0f, -9f);
                Sprite sprite = this.overlayBG.GetComponent<SpriteRenderer>().sprite;
                // Takes the larger of the width and height ratios, so the sprite covers the whole
                // view. For example, a 20 x 10 view and a 10 x 10 sprite give ratios 2 and 1, so
                // the scale is 2.
                float scale = GM.width / sprite.bounds.size.x <= GM.height / sprite.bounds.size.y ? GM.height / sprite.bounds.size.y : GM.width / sprite.bounds.size.x;
                this.overlayBG.transform.localScale = new Vector3(scale, scale, 1f);
                Color color = this.overlayBG.GetComponent<SpriteRenderer>().color;
                color.a = 0.0f;
                this.overlayBG.GetComponent<SpriteRenderer>().color = color;
              }
              else if (this.overlayBG.GetComponent<SpriteRenderer>().color.a < 1f)
              {
                Color color = this.overlayBG.GetComponent<SpriteRenderer>().color;
                color.a += 1f / 100f;
                this.overlayBG.GetComponent<SpriteRenderer>().color = color;
              }
              else
              {
                Debug.Log("overlay");
                Event.MAIN_PLAY_EVENT.isHanddle = true;
                Event.STAGE_NEXT_LEVEL.isHanddle = false;
                Event.STAGE_LOSE_RESET.isHanddle = false;
                this.restartAllData();
                UnityEngine.Object.Destroy(this.overlayBG);
                this.Init();
              }
            }
            else if (Event.STAGE_BACK_HOME.isHanddle)
            {
              // Going back home clears the stage flags through restartAllData, then loads the main
              // menu scene.
              Event.STAGE_BACK_HOME.isHanddle = false;
              this.restartAllData();
              SceneManager.LoadScene("MainMenu");
            }
            else
            {
              // Normal play. Pause and completion requests are turned into menus, then the map,
              // menu, stage and any pause menu update in that order.
              if (Event.STAGE_PAUSE.isHanddle)
              {
                if (this.pauseMenu == null)
                  this.pauseMenu = new PauseMenu(ObjectDeep.pauseMenuDeep, 1);
                Event.STAGE_PAUSE.isHanddle = false;
              }
              // On completion, the rank is computed from the map and kept if it beats the stored
              // medal, and the completion menu (mode 2) opens. Progress is then advanced and
              // saved, and the clear banner moves back to its starting height.
              if (Event.STAGE_COMPLETE_DIALOG.isHanddle)
              {
                if (!this.doneAd && UnityEngine.Random.Range(0, 10) < 3)
                  this.GameOver();
                GM.estimateRank();
                GM.saveLevelRank(GM.currentRank);
                if (this.pauseMenu == null)
                  this.pauseMenu = new PauseMenu(ObjectDeep.pauseMenuDeep, 2);
                // The next level unlocks only when the finished level is the highest unlocked one.
                // For example, unlock 5 on level 5 gives unlock 6 and level 6, while replaying
                // level 3 leaves unlock at 5 and moves to level 4. Neither value goes past
                // totalLevel.
                if (GM.numberLevelUnlock < GM.totalLevel && GM.numberLevelUnlock == GM.currentLevel)
                  ++GM.numberLevelUnlock;
                if (GM.currentLevel < GM.totalLevel)
                  ++GM.currentLevel;
                Data.SaveData(false);
                this.gameClearText.Position = new Vector3(0.0f, GM.height / 1.5f, -3f);
                Event.STAGE_COMPLETE_DIALOG.isHanddle = false;
              }
              // Stamps the time of the first frame of normal play.
              if (GM.gameBeginTime < 0)
                GM.gameBeginTime = (int) (Time.timeSinceLevelLoad * 1000.0);
              this.map.Update(this.listWeapon);
              this.menu.Update();
              this.stage.Update();
              if (this.pauseMenu == null)
                return;
              this.pauseMenu.Update();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// Clears the stage's event flags and the ad marker, then reloads the stage scene. The time
  /// freeze is reset in Init instead.
  /// </summary>
  private void restartAllData()
  {
    Event.STAGE_LOSE.isHanddle = false;
    Event.STAGE_NEXT_LEVEL.isHanddle = false;
    Event.STAGE_PAUSE.isHanddle = false;
    Event.STAGE_TUT_TIME.isHanddle = false;
    Event.STAGE_CLEAR.isHanddle = false;
    Event.STAGE_COMPLETE_DIALOG.isHanddle = false;
    this.doneAd = false;
    SceneManager.LoadScene("Stage_1_1");
  }

  /// <summary>
  /// Each call creates a new auBG object holding all three sources. The background clip and volume
  /// follow GM.MapLevel: 1 plays at volume 0.6, and any value other than 0, 1 or 2 uses the level-0
  /// music.
  /// </summary>
  private void loadAudio()
  {
    GameObject auObj = new GameObject("auBG");
    GameStageController.auBG = auObj.AddComponent<AudioSource>();
    GameStageController.auBG.loop = true;
    GameStageController.auBG.volume = 0.3f;
    if (GM.MapLevel == 0)
      GameStageController.auBG.clip = (AudioClip) Resources.Load("Sound/Grasslands");
    else if (GM.MapLevel == 1)
    {
      GameStageController.auBG.volume = 0.6f;
      GameStageController.auBG.clip = (AudioClip) Resources.Load("Sound/DeadTheme");
    }
    else if (GM.MapLevel == 2)
      GameStageController.auBG.clip = (AudioClip) Resources.Load("Sound/DesertTheme");
    else
      GameStageController.auBG.clip = (AudioClip) Resources.Load("Sound/Grasslands");
    GameStageController.auVictory = auObj.AddComponent<AudioSource>();
    GameStageController.auVictory.loop = false;
    GameStageController.auVictory.volume = 0.5f;
    GameStageController.auVictory.clip = (AudioClip) Resources.Load("Sound/Victory");
    GameStageController.auVictorySong = auObj.AddComponent<AudioSource>();
    GameStageController.auVictorySong.loop = false;
    GameStageController.auVictorySong.volume = 0.5f;
    GameStageController.auVictorySong.clip = (AudioClip) Resources.Load("Sound/VictorySong");
  }

  /// <summary>
  /// Shows the rewarded video if one is loaded. Otherwise it requests another and shows it only if
  /// IsLoaded is already true right after the request. If not, nothing is shown and doneAd stays
  /// false, so a later loss or completion can try again.
  /// </summary>
  private void GameOver()
  {
    if (this.rewardBasedVideo.IsLoaded())
    {
      this.rewardBasedVideo.Show();
      this.doneAd = true;
    }
    else
    {
      this.RequestRewardBasedVideo();
      if (!this.rewardBasedVideo.IsLoaded())
        return;
      this.rewardBasedVideo.Show();
      this.doneAd = true;
    }
  }
}
