/*
 * Keeps game-wide state in static fields that the stage controller, maps and menus all read and
 * write. Init turns the main camera's view into world-space screen sizes and a layout unit;
 * GameStageController.Init calls it first, before it builds objects sized from unit. At the end of
 * a level, estimateRank turns the map's numDefRemain into a 0 to 3 rank, and saveLevelRank keeps
 * the best rank per level and saves through Data.SaveData.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GM
{
  public static int gameStage = 1;
  public static int gameBeginTime = -1;
  public static float width;
  public static float height;
  public static float unit;
  public static Vector3 rect;
  public static float currentLastMapXPos;
  // The player's key under user_info in the online database: this device's identifier.
  public static string userID = SystemInfo.deviceUniqueIdentifier;
  public static string linkShare = "https://play.google.com/store/apps/details?id=com.example.app";
  public static int playerID;
  public static Vector3 playerRootPosition;
  public static int GameState;
  public static int numberEnemy;
  public static Player Player;
  public static Map map;
  public static int gamePlayed;
  public static int currentRank;
  public static float currentLevelScale;
  public static Text debugText;
  public static int numberLevelUnlock;
  public static int[] listMedalLevel;
  public static int MapLevel;
  public static int currentBox;
  public static int currentLevel;
  public static int currentCoin;
  public static int timeFreeze;
  public static int totalCoin;
  public static int totalDiamond;
  public static bool enableSlash;
  public static bool enableSuperSlash;
  public static bool enableAxe;
  public static bool enableSuperAxe;
  public static bool enableBeam;
  public static bool isShared;
  public static int totalLevel = 24;
  public static int numberItem;
  public static ArrayList listItem;
  public static ArrayList listNumberItem;

  public static void Init()
  {
    // The view is 2 x orthographicSize tall and as wide as the screen aspect allows, and unit
    // splits that width into 20. For example, size 5 on a 1920 x 1080 screen gives height 10,
    // width about 17.78 and unit about 0.89.
    GM.width = (float) (Camera.main.orthographicSize * 2.0 * Screen.width / Screen.height);
    GM.height = Camera.main.orthographicSize * 2f;
    GM.unit = GM.width / 20f;
    GM.rect = new Vector3(GM.width, GM.height, 0.0f);
    Constant.backgroundMoveStep = new Vector3(GM.unit / 12f, 0.0f, 0.0f);
    Constant.bgObjectScale = new Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1f);
    // Item scales are multiplied by unit/5 in place, so the stored values change with each call.
    for (int index = 0; index < Constant.listItemScale.Length; ++index)
      Constant.listItemScale[index] = Constant.listItemScale[index] * GM.unit / 5f;
    GM.totalLevel = 24;
  }

  public static void saveLevelRank(int rank)
  {
    // Keeps the best medal for the level, indexed from currentLevel - 1, and saves whether or not
    // it changed. For example, a stored 2 and a new 1 keep 2.
    if (GM.listMedalLevel[GM.currentLevel - 1] < rank)
      GM.listMedalLevel[GM.currentLevel - 1] = rank;
    Data.SaveData(false);
  }

  public static void estimateRank()
  {
    // Ranks come from numDefRemain. Levels 1 to 12 need 8, 6 or 3 for ranks 3, 2 or 1, and later
    // levels need 6, 4 or 2; fewer gives 0. For example, level 14 with 5 left gives rank 2.
    if (GM.currentLevel <= 12)
    {
      if (GM.map.numDefRemain >= 8)
        GM.currentRank = 3;
      else if (GM.map.numDefRemain >= 6)
        GM.currentRank = 2;
      else if (GM.map.numDefRemain >= 3)
        GM.currentRank = 1;
      else
        GM.currentRank = 0;
    }
    else
    {
      if (GM.currentLevel <= 12)
        return;
      if (GM.map.numDefRemain >= 6)
        GM.currentRank = 3;
      else if (GM.map.numDefRemain >= 4)
        GM.currentRank = 2;
      else if (GM.map.numDefRemain >= 2)
        GM.currentRank = 1;
      else
        GM.currentRank = 0;
    }
  }
}
