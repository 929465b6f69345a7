/*
 * Builds one level's tile grid from the numeric readMap codes and places each tile against its
 * already-placed neighbours, creating Defence and MovingObject wrappers on the way. It then runs
 * each frame of play: scheduled enemy spawns, updates for enemies, eggs, coins and defences, and
 * touch or key input that turns into slashes and light beams. When Event.STAGE_CLEAR is raised,
 * Update instead runs a coin-reward sequence and returns early. Init needs readMap, maxLineMap,
 * listEnemyId, listEnemyPositon, listEnemyYPositon and listMoveObjRange to be set before it runs.
 * ResetData destroys what Init and Update created, and state is shared through GM, the static
 * Enemy sprite lists, listButton and listCoinEnem.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class Map
{
    /// <summary>
    /// Cell codes indexed [row, column]: a code of 0 or less is empty, code / 100 is the type (1
    /// defence, 4 moving object, anything else a plain tile) and code % 100 - 1 is the sprite
    /// index, so 103 is a defence using sprite 2.
    /// </summary>
    protected int[,] readMap;
    /// <summary>
    /// Used as the column count; Init reads the x of column maxLineMap - 1 in row 2.
    /// </summary>
    public int maxLineMap;
    public float tileSize;
    /// <summary>
    /// World x and y of every cell, empty ones included, so that a later cell can step from any
    /// neighbour.
    /// </summary>
    public float[,] mapObjPosX;
    public float[,] mapObjPosY;
    public GameObject[,] listObject;
    /// <summary>
    /// One slot per listEnemyId entry, left null until that entry's spawn time arrives in Update.
    /// </summary>
    public Enemy[] listEnemy;
    /// <summary>
    /// Enemies added outside the spawn schedule; each frame they are updated, then the dead ones
    /// are removed.
    /// </summary>
    public ArrayList listAddEnemy;
    /// <summary>
    /// Each id indexes listScaleEnemy, so valid ids are 0 to 5.
    /// </summary>
    public int[] listEnemyId;
    /// <summary>
    /// Spawn time per enemy, in milliseconds, compared with the elapsed play time in Update.
    /// </summary>
    public int[] listEnemyPositon;
    /// <summary>
    /// Extra y offset per enemy, added to its spawn height.
    /// </summary>
    public float[] listEnemyYPositon;
    /// <summary>
    /// Consumed in the order moving objects are met in Init's column-by-column scan: the Nth one
    /// gets entry N - 1.
    /// </summary>
    public Vector3[] listMoveObjRange;
    public ArrayList listMovingObj;
    /// <summary>
    /// Decor codes that follow the readMap type/index rule; each listRandomObjPos entry is an
    /// offset in quarter tiles from tile [0, 0].
    /// </summary>
    public int[] listRandomObj;
    public Vector3[] listRandomObjPos;
    /// <summary>
    /// Static, so it outlives a single Map; Update advances these coins each frame and drops the
    /// dead ones.
    /// </summary>
    public static ArrayList listCoinEnem = new ArrayList();
    /// <summary>
    /// The distinct enemy ids of listEnemyId in order of first appearance, built by InitSprite.
    /// </summary>
    public int[] enemyEachLevel;

    // Map level for loading resources on awake time
    public int MapLevel;
    /// <summary>
    /// Scale per enemy id, six entries.
    /// </summary>
    float[] listScaleEnemy;
    Defence[] listDefence;
    Coin[] listCoin;
    public int NumDefDefault;
    /// <summary>
    /// Number of live defences with a score when the stage-clear coin sequence starts.
    /// </summary>
    public int numDefRemain = 0;

    /// <summary>
    /// Passed to each enemy's increaseVelocity; non-zero only on every fourth level.
    /// </summary>
    float extraEnemyVelocity = 0;
    Sparkle slash;
    Vector3 slashDirection;
    Vector3 positionBeginSlash;

    //Item:
    Effect beamNeutron;
    LightBeam light;
    public ArrayList listEgg;
    public static ItemButton[] listButton;

    /// <summary>
    /// Timestamps in milliseconds since level load; timeCoinPerform 0 means the coin sequence has
    /// not started, and timeBeginBeam 0 means no beam press is pending.
    /// </summary>
    int timeBeginSlash = 0;
    int timeCoinPerform = 0;
    int timeBeginBeam = 0;

    AudioSource auSlash, auBeam;

    public Map()
    {

    }

    /// <summary>
    /// InitSprite needs listEnemyId, and the placement loop needs the three grid arrays, so these
    /// steps come first.
    /// </summary>
    protected void Init()
    {
        createAudio();
        mapObjPosX = new float[ReadMapFile.MAX_ROW_MAP, ReadMapFile.MAX_COL_MAP];
        mapObjPosY = new float[ReadMapFile.MAX_ROW_MAP, ReadMapFile.MAX_COL_MAP];
        listObject = new GameObject[ReadMapFile.MAX_ROW_MAP, ReadMapFile.MAX_COL_MAP];

        GM.MapLevel = MapLevel;
        InitSprite();

        // Indexed by enemy id: ids 0 and 1 get 0.8 units, 2 and 3 one unit, 4 and 5 1.7 units.
        listScaleEnemy = new float[] { GM.unit * 0.8f, GM.unit * 0.8f, GM.unit, GM.unit, GM.unit * 1.7f, GM.unit * 1.7f };
        listMovingObj = new ArrayList();
        // Levels 0, 4, 8 and so on give enemies an extra GM.unit / 30 of speed.
        if (GM.currentLevel % 4 == 0)
        {
            extraEnemyVelocity = GM.unit / 30f;
        }
        else
        {
            extraEnemyVelocity = 0;
        }

        Sprite[] listTileSprite = Resources.LoadAll<Sprite>(ResourcePath.listBGTile[MapLevel]);
        Sprite[] listObjectSprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[MapLevel]);
        Sprite[] listMovingSprite = Resources.LoadAll<Sprite>(ResourcePath.listMoveObject[MapLevel]);
        listEgg = new ArrayList();
        listAddEnemy = new ArrayList();
        // A throwaway object measures the scaled width of object sprite 0; that width becomes
        // tileSize and the default step between cells.
        GameObject tmp = new GameObject("tmp");
        tmp.AddComponent<SpriteRenderer>().sprite = listObjectSprite[0];
        tmp.transform.localScale = Constant.bgObjectScale;

        float tmpSizeX = tmp.GetComponent<SpriteRenderer>().bounds.size.x;
        tileSize = tmpSizeX;
        UnityEngine.Object.Destroy(tmp);
        // Defences are counted first so listDefence can be sized exactly; the placement loop fills
        // it with tmpIndex in the same scan order.
        int tmpX = 0;
        int tmpIndex = 0;
        // Columns outer, rows inner: when a cell is reached, its left neighbour [i, j - 1] and its
        // lower neighbour [i - 1, j] have already been placed.
        for (int j = 0; j < ReadMapFile.MAX_COL_MAP; j++)
        {
            for (int i = 0; i < ReadMapFile.MAX_ROW_MAP; i++)
            {
                if (readMap[i, j] > 0 && (readMap[i, j] / 100) == 1)
                    tmpX++;
            }
        }
        NumDefDefault = tmpX;
        listDefence = new Defence[tmpX];
        Debug.Log("number Def " + tmpX);

        for (int j = 0; j < ReadMapFile.MAX_COL_MAP; j++)
        {
            for (int i = 0; i < ReadMapFile.MAX_ROW_MAP; i++)
            {
                if (readMap[i, j] > 0)
                {

                    // For 405, type is 4 and index is 4.
                    int type = readMap[i, j] / 100;
                    int index = (readMap[i, j] % 100) - 1;

                    GameObject newObject = new GameObject("tiles" + i + "_" + j);
                    listObject[i, j] = newObject;
                    if (type == 1)
                    {
                        newObject.AddComponent<SpriteRenderer>().sprite = listObjectSprite[index];
                        listDefence[tmpIndex] = new Defence(index, MapLevel, newObject, j, i);
                        tmpIndex++;
                    }
                    else if (type == 4)
                    {
                        newObject.AddComponent<SpriteRenderer>().sprite = listMovingSprite[index];
                        // The id packs row and column, so row 2, column 7 gives 2007.
                        MovingObject newMoveObject = new MovingObject(i * 1000 + j, GM.unit / 40f, 1);
                        listMovingObj.Add(newMoveObject);
                        // Count - 1 is the position of the object just added, which ties it to the
                        // matching range entry.
                        newMoveObject.Range = listMoveObjRange[listMovingObj.Count - 1];
                        newMoveObject.movingObject = newObject;
                    }
                    else
                        newObject.AddComponent<SpriteRenderer>().sprite = listTileSprite[index];
                    newObject.transform.localScale = Constant.bgObjectScale * GM.currentLevelScale;
                    // On map level 1, defences using sprites 1 and 2 are drawn at double size and
                    // flipped around the y axis.
                    if (type == 1 && MapLevel == 1)
                    {
                        if (index == 1 || index == 2)
                        {
                            newObject.transform.localScale = newObject.transform.localScale * 2f;
                            newObject.transform.localRotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
                        }
                    }
                    // Default step when a neighbour is empty: one measured tile width.
                    float vectorX = tmpSizeX;
                    float vectorY = tmpSizeX;
                    // Column 0 and row 0 are anchored to the left and bottom screen edges, inset
                    // by tmpSizeX / 2.2.
                    if (j == 0)
                        mapObjPosX[i, j] = -GM.width / 2f + tmpSizeX / 2.2f;
                    if (i == 0)
                        mapObjPosY[i, j] = -GM.height / 2f + tmpSizeX / 2.2f;
                    // With a filled left neighbour, half of each width is added so the edges
                    // touch, as with widths 1.0 and 0.6 giving a step of 0.8. Otherwise a filled
                    // cell below gives its x so the column stays aligned, and with neither, one
                    // tile width is added.
                    if (j > 0)
                    {
                        if (readMap[i, j - 1] > 0)
                        {
                            vectorX = (listObject[i, j - 1].GetComponent<SpriteRenderer>().bounds.size.x / 2 + newObject.GetComponent<SpriteRenderer>().bounds.size.x / 2);
                            mapObjPosX[i, j] = mapObjPosX[i, j - 1] + vectorX;
                        }
                        else if (i > 0 && readMap[i - 1, j] > 0)
                        {
                            mapObjPosX[i, j] = mapObjPosX[i - 1, j];
                        }
                        else
                            mapObjPosX[i, j] = mapObjPosX[i, j - 1] + vectorX;
                    }
                    // The same rule on the y axis, with row i - 1 below and the left neighbour as
                    // the alignment fallback.
                    if (i > 0)
                    {
                        if (readMap[i - 1, j] > 0)
                        {
                            vectorY = (listObject[i - 1, j].GetComponent<SpriteRenderer>().bounds.size.y / 2 + newObject.GetComponent<SpriteRenderer>().bounds.size.y / 2);
                            mapObjPosY[i, j] = mapObjPosY[i - 1, j] + vectorY;
                        }
                        else if (j > 0 && readMap[i, j - 1] > 0)
                        {
                            mapObjPosY[i, j] = mapObjPosY[i, j - 1];
                        }
                        else
                            mapObjPosY[i, j] = mapObjPosY[i - 1, j] + vectorY;
                    }
                    newObject.transform.position = new Vector3(mapObjPosX[i, j], mapObjPosY[i, j], ObjectDeep.tileDeep);
                    if (type == 1)
                    {
                        // tmpIndex was already advanced, so tmpIndex - 1 is the defence created
                        // for this cell.
                        listDefence[tmpIndex - 1].Position = newObject.transform.position;
                    }
                    if (type == 4)
                    {
                        ((MovingObject)listMovingObj[listMovingObj.Count - 1]).rootVector = newObject.transform.position;
                    }
                }
                else
                {
                    // Empty cells get a plain grid position, for example column 3 at 3 * tmpSizeX
                    // - width / 2 + tmpSizeX / 2.2.
                    mapObjPosX[i, j] = tmpSizeX * j - GM.width / 2 + tmpSizeX / 2.2f;
                    mapObjPosY[i, j] = tmpSizeX * i - GM.height / 2 + tmpSizeX / 2.2f;
                }
            }
        }

        // Reads row 2, so the grid needs at least three rows and maxLineMap must be at least 1.
        GM.currentLastMapXPos = mapObjPosX[2, maxLineMap - 1];
        if (listRandomObj != null)
            for (int i = 0; i < listRandomObj.Length; i++)
            {
                GameObject temp = new GameObject("random" + i);
                // Only type-1 codes get a sprite renderer.
                if (listRandomObj[i] / 100 == 1)
                {
                    temp.AddComponent<SpriteRenderer>().sprite = listObjectSprite[listRandomObj[i] % 100 - 1];
                }
                temp.transform.localScale = Constant.bgObjectScale * GM.currentLevelScale;
                // Anchored on tile [0, 0], which needs readMap[0, 0] > 0; offset (2, 4) puts the
                // object half a tile right and one tile up.
                temp.transform.position = listObject[0, 0].transform.transform.position + ((tileSize / 4) * new Vector3(listRandomObjPos[i].x, listRandomObjPos[i].y, 0)) + new Vector3(0, 0, ObjectDeep.tileDeep);
                if (MapLevel == 1)
                {
                    if (listRandomObj[i] % 100 == 2 || listRandomObj[i] % 100 == 3)
                    {
                        Color tempColor = temp.GetComponent<SpriteRenderer>().color;
                        // Keeps 60 percent of the current alpha.
                        tempColor.a *= 0.6f;
                        temp.GetComponent<SpriteRenderer>().color = tempColor;
                    }
                }
            }
        // Sized to the schedule; slots are filled as spawn times pass in Update.
        listEnemy = new Enemy[listEnemyId.Length];
        Debug.Log("listenemmy " + listEnemy.Length);
        GM.numberEnemy = listEnemyId.Length;
        GM.map = this;

        //Item
        listButton = new ItemButton[GM.listItem.Count];
        int tempIndex = 0;
        for (int i = 0; i < GM.listItem.Count; i++)
        {
            if (ItemManager.itemCanUse((int)GM.listItem[i]))
            {
                Vector3 tempVector = new Vector3(GM.unit * GM.currentLevelScale / 1.2f, GM.unit * GM.currentLevelScale / 1.2f, 1.0f);
                Vector3 tempPos = new Vector3(-GM.width / 2 + (3 * tempIndex + 2.0f * GM.currentLevelScale) * GM.unit, -GM.height / 2 + GM.unit * 1.8f * GM.currentLevelScale, -5.0f);
                listButton[i] = new ItemButton("itemBtn", "UI/round", (int)GM.listItem[i], (int)GM.listNumberItem[i], tempPos, tempVector, 1);
                tempIndex++;
            }
        }
    }
    /// <summary>
    /// The stage-clear branch returns early. Otherwise the order is: coins, added enemies, eggs,
    /// spawning, scheduled enemies, defences, moving objects, touches, effects, buttons, keys.
    /// Enemies run before input, so a slash or beam created this frame reaches them next frame.
    /// </summary>
    public virtual void Update(ArrayList listWeapon)
    {
        if (Event.STAGE_CLEAR.isHanddle)
        {
            // With no defences there is nothing to reward, so the complete dialog opens straight
            // away.
            if (listDefence == null || listDefence.Length == 0)
            {
                Event.STAGE_CLEAR.isHanddle = false;
                Event.STAGE_COMPLETE_DIALOG.isHanddle = true;
            }
            else
            {
                // First clear frame: record the start time, count live defences that have a score,
                // and give each one a coin.
                if (timeCoinPerform <= 0)
                {
                    int tempNumber = 0;
                    int tempIndex = 0;
                    timeCoinPerform = (int)(Time.timeSinceLevelLoad * 1000);
                    for (int i = 0; i < listDefence.Length; i++)
                    {
                        if (listDefence[i] != null && listDefence[i].isLive && listDefence[i].defenceScore > 0)
                        {
                            tempNumber++;
                        }
                    }
                    numDefRemain = tempNumber;
                    listCoin = new Coin[tempNumber];
                    // Columns are scanned right to left and rows top to bottom, and each coin
                    // starts 200 ms after the previous one; the coin with tempIndex 2 fires 400 ms
                    // after the start.
                    for (int j = ReadMapFile.MAX_COL_MAP - 1; j >= 0; j--)
                    {
                        for (int i = ReadMapFile.MAX_ROW_MAP - 1; i >= 0; i--)
                        {
                            if (readMap[i, j] > 0 && readMap[i, j] / 100 == 1 && listObject[i, j] != null)
                            {
                                for (int k = 0; k < listDefence.Length; k++)
                                {
                                    // Uses the same three conditions as the count above, and finds
                                    // the defence by its game object.
                                    if (listDefence[k] != null && listDefence[k].isLive && listDefence[k].defenceScore > 0 && listObject[i, j] == listDefence[k].defenceObject)
                                    {
                                        listCoin[tempIndex] = new Coin(ResourcePath.coinGold1, listDefence[k].Position, new Vector3(0, 0, 0), 1);
                                        listCoin[tempIndex].defObj = listDefence[k];
                                        listCoin[tempIndex].timePerform = timeCoinPerform + 200 * tempIndex;
                                        listCoin[tempIndex].MoveAndDestroy(new Vector3(GM.unit * 10f, GM.height / 2, 0), 50);
                                        tempIndex++;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // On later frames, a coin whose time has passed zeroes its defence's score.
                    // The defence keeps updating until its object is gone, and only then does the
                    // coin start.
                    int count = 0;
                    for (int i = 0; i < listCoin.Length; i++)
                    {
                        if ((int)(Time.timeSinceLevelLoad * 1000) > listCoin[i].timePerform)
                        {
                            listCoin[i].defObj.defenceScore = 0;
                        }
                        if (listCoin[i].defObj.defenceObject != null)
                        {
                            listCoin[i].defObj.Update();
                        }
                        if (listCoin[i].defObj.defenceObject == null)
                        {
                            if (!listCoin[i].isDie)
                            {
                                // Scale.x is 0 only before activation, so each coin plays its
                                // sound and adds its 2 coins once.
                                if (listCoin[i].Scale.x == 0)
                                {
                                    listCoin[i].isMove = true;
                                    listCoin[i].auBG.Play();
                                    GM.currentCoin += 2;
                                    listCoin[i].Scale = new Vector3(GM.unit / 3, GM.unit / 3, 1f);
                                }
                            }
                            listCoin[i].Update();
                        }
                        if (listCoin[i].isDie)
                            count++;
                    }
                    // The reward is saved and the dialog opened only after every coin has died. If
                    // no defence survives with a score, listCoin is empty and the dialog opens at
                    // once.
                    if (count == listCoin.Length)
                    {
                        GM.totalCoin += GM.currentCoin;
                        Data.SaveData(false);
                        Event.STAGE_CLEAR.isHanddle = false;
                        Event.STAGE_COMPLETE_DIALOG.isHanddle = true;
                    }
                }
            }
            // Returns so normal play is frozen while the clear sequence runs.
            return;
        }
        foreach (Coin coin in listCoinEnem)
        {
            coin.Update();
        }
        // Removes in reverse so earlier indices stay valid; a removal inside the foreach above
        // would throw.
        for (int k = listCoinEnem.Count - 1; k >= 0; k--)
        {
            if (((Coin)listCoinEnem[k]).isDie)
                listCoinEnem.RemoveAt(k);
        }
        foreach (Enemy e in listAddEnemy)
        {
            if (e != null && e.isLive)
            {
                // Added enemies get the defences and the current slash and light, like scheduled
                // enemies.
                e.Update(listDefence, slash, light);
            }
        }
        for (int i = listAddEnemy.Count - 1; i >= 0; i--)
        {
            if (!((Enemy)listAddEnemy[i]).isLive)
                listAddEnemy.RemoveAt(i);
        }
        foreach (Egg e in listEgg)
        {
            if (e != null)
            {
                e.Update();
            }
        }
        for (int i = listEgg.Count - 1; i >= 0; i--)
        {
            if (!((Egg)listEgg[i]).isLive)
                listEgg.RemoveAt(i);
        }
        for (int i = 0; i < listEnemyId.Length; i++)
        {

            // The cast applies before the multiply, so elapsed time moves in whole seconds (2.7 s
            // reads as 2000) before GM.gameBeginTime and GM.timeFreeze are subtracted.
            if (listEnemy[i] == null && (((int)Time.timeSinceLevelLoad * 1000) - GM.gameBeginTime - GM.timeFreeze) >= listEnemyPositon[i])
            {
                listEnemy[i] = new Enemy("enemy" + i, listEnemyId[i], new Vector3(listScaleEnemy[listEnemyId[i]], listScaleEnemy[listEnemyId[i]], 1), new Vector3(0f, 0f, i * 0.01f));
                // Spawns one unit past the right edge, standing on the tile at row 1, column 3.
                // The z term gives each enemy its own depth.
                listEnemy[i].Position = new Vector3(GM.width / 2 + GM.unit, mapObjPosY[1, 3] + tileSize / 2 + listEnemy[i].EnemySize.y / 2 - tileSize / 8 + listEnemyYPositon[i], ObjectDeep.enemyDeep - i * 0.01f);
                listEnemy[i].RootPosition = listEnemy[i].Position;
                listEnemy[i].increaseVelocity(extraEnemyVelocity, 80);
            }

        }

        // Sums the Update results; any positive total selects sound type 1 for this frame.
        int tmp = 0;
        for (int i = listEnemyId.Length - 1; i >= 0; i--)
        {

            if (listEnemy[i] != null && listEnemy[i].isLive)
            {
                tmp += listEnemy[i].Update(listDefence, slash, light);
            }

        }
        if (tmp > 0)
        {
            Enemy.typeSound = 1;
        }
        else
        {
            Enemy.typeSound = 0;
        }

        // Every element was filled in Init, so no null check is made.
        for (int i = 0; i < listDefence.Length; i++)
        {
            listDefence[i].Update();
        }
        // Moving objects take one step a frame, turning at the ends of their range.
        foreach (MovingObject movingObj in listMovingObj)
        {
            movingObj.Move();
        }

        int touchIndex = 0;
        while (touchIndex < Input.touches.Length)
        {
            Touch touch = Input.GetTouch(touchIndex++);
            Vector2 des = new Vector2(Camera.main.ScreenToWorldPoint(touch.position).x, Camera.main.ScreenToWorldPoint(touch.position).y);
            // A tap hits at most one enemy, checking scheduled enemies before added ones. Each hit
            // lowers EnemyTimeBeAttack, and at 0 or below the enemy is marked dead. The tap also
            // records where a slash starts and when a beam press starts.
            if (touch.phase == TouchPhase.Began)
            {
                bool isOutSlash = false;

                for (int i = 0; i < listEnemyId.Length; i++)
                {
                    if (listEnemy[i] != null && !listEnemy[i].isDie && listEnemy[i].isLive && Pos.Contains(listEnemy[i].Position, listEnemy[i].EnemySize, des))
                    {
                        listEnemy[i].EnemyTimeBeAttack--;
                        listEnemy[i].beAttack();
                        if (listEnemy[i].EnemyTimeBeAttack <= 0)
                        {
                            listEnemy[i].isDie = true;
                        }
                        isOutSlash = true;
                        break;
                    }
                }
                if (!isOutSlash)
                {
                    for (int i = 0; i < listAddEnemy.Count; i++)
                    {
                        Enemy enemy = (Enemy)listAddEnemy[i];
                        if (enemy != null && !enemy.isDie && enemy.isLive && Pos.Contains(enemy.Position, enemy.EnemySize, des))
                        {
                            enemy.EnemyTimeBeAttack--;
                            enemy.beAttack();
                            if (enemy.EnemyTimeBeAttack <= 0)
                            {
                                enemy.isDie = true;
                            }
                            isOutSlash = true;
                            break;
                        }
                    }

                }
                timeBeginSlash = (int)(Time.timeSinceLevelLoad * 1000);
                timeBeginBeam = (int)(Time.timeSinceLevelLoad * 1000);
                positionBeginSlash = des;
            }
            else if ((touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
            {
                // A new slash is made only when none is active. It is centred between the press
                // and release points, as long as their distance, and angled from straight down,
                // with the sign taken from x. Begin (0, 0) and end (3, -4) give length 5 and about
                // +36.9 degrees. Swipes no longer than width / 20 are ignored.
                if (slash == null || slash.isDie)
                {
                    if (GM.enableSlash == true)
                    {
                        Vector3 temp = (new Vector3(des.x, des.y, 0) + positionBeginSlash) / 2f;
                        slashDirection = new Vector3(des.x, des.y, 0) - positionBeginSlash;

                        float tempAngle = Vector2.Angle(new Vector2(0, -1), slashDirection) * (slashDirection.x < 0 ? -1 : 1);
                        int tempRanNum = Random.Range(0, 1000);
                        float tempSizeY = Mathf.Sqrt(slashDirection.x * slashDirection.x + slashDirection.y * slashDirection.y);
                        int tempSpeed = (GM.enableSuperSlash == true ? 2 : 1);
                        if (tempSizeY > GM.width / 20f)
                            slash = new Sparkle("slash" + tempRanNum, new Vector3(temp.x, temp.y, -4f), new Vector3(GM.unit, tempSizeY, 1f), new Vector3(0, 0, tempAngle), tempSpeed, 80);
                    }
                }
                // A release more than 600 ms after the press uses one item 101, if any is in
                // stock, and fires a beam three units right of the release point.
                if (timeBeginBeam > 0 && ((int)(Time.timeSinceLevelLoad * 1000) - timeBeginBeam) > 600 && ItemManager.GetNumberItem(101) > 0)
                {
                    ItemManager.UseItem(101, 1);
                    light = new LightBeam(Random.Range(0, 1000) + "light", new Vector3(des.x + GM.unit * 3, des.y, -3f), new Vector3(GM.unit, GM.unit, 1f), 1, 80);
                    auBeam.Play();
                }
                // The charge effect from a held touch is removed on release, and timeBeginBeam is
                // cleared so a new press is needed.
                if (beamNeutron != null)
                {
                    beamNeutron.Destroy();
                    beamNeutron = null;
                }
                timeBeginBeam = 0;
            }
            else if (touch.phase == TouchPhase.Stationary)
            {
                // A touch held still for more than a second shows the charge effect once, since
                // beamNeutron must be null.
                if ((int)(Time.timeSinceLevelLoad * 1000) - timeBeginBeam > 1000 && beamNeutron == null && ItemManager.GetNumberItem(101) > 0)
                {
                    beamNeutron = new Effect(1, new Vector3(des.x, des.y, -3f), true);
                }
            }
        }

        // Dropping a dead light sends null to enemies on the next frame.
        if (light != null && light.isDie)
        {
            light = null;
        }
        if (light != null && !light.isDie)
        {
            light.Update();
        }
        if (beamNeutron != null && beamNeutron.isLive)
        {
            beamNeutron.Update();
        }
        if (slash != null && !slash.isDie)
        {
            slash.Update();
        }
        for (int i = 0; i < listButton.Length; i++)
        {
            if (listButton[i] != null)
            {
                listButton[i].Update();
            }
        }
        // Keyboard slash with a fixed placement. The direction has length sqrt(0.125), about
        // 0.354, and the angle between (0, -1) and (-1, -1) is 45 degrees.
        if (Input.GetKey(KeyCode.R))
        {
            if (slash == null || slash.isDie)
            {
                slashDirection = new Vector2(0.25f, -0.25f);
                float tempAngle = Vector2.Angle(new Vector2(0, -1), new Vector2(-1, -1));
                int tempRanNum = Random.Range(0, 1000);
                float tempSizeY = Mathf.Sqrt(slashDirection.x * slashDirection.x + slashDirection.y * slashDirection.y);
                int tempSpeed = (GM.enableSuperSlash == true ? 2 : 1);
                slash = new Sparkle("slash" + tempRanNum, new Vector3(GM.unit * 2, -GM.unit, -3f) + new Vector3(0, 0, -1), new Vector3(GM.unit, tempSizeY, 1f), new Vector3(0, 0, tempAngle), tempSpeed, 80);
                auSlash.Play();
            }
        }

        // The first P press records the start time; a later press with no charge effect shown,
        // while an item 101 is in stock, shows one.
        if (Input.GetKeyDown(KeyCode.P))
        {
            if (timeBeginBeam == 0)
                timeBeginBeam = (int)(Time.timeSinceLevelLoad * 1000);
            else if (beamNeutron == null && ItemManager.GetNumberItem(101) > 0)
            {
                beamNeutron = new Effect(1, new Vector3(-GM.unit * 2, -GM.unit, -3f), true);
            }
        }
        // Releasing P more than a second after the recorded start uses one item 101 and fires a
        // beam at a fixed spot.
        if (Input.GetKeyUp(KeyCode.P) && ItemManager.GetNumberItem(101) > 0 && (int)(Time.timeSinceLevelLoad * 1000) - timeBeginBeam > 1000)
        {
            ItemManager.UseItem(101, 1);
            light = new LightBeam(Random.Range(0, 1000) + "light", new Vector3(-GM.unit * 2, -GM.unit, -3f), new Vector3(GM.unit, GM.unit, 1f), 1, 80);
        }


    }
    /// <summary>
    /// Both sources sit on one new GameObject: sound 0 for the slash and sound 4 for the beam.
    /// </summary>
    public void createAudio()
    {
        GameObject gameObj = new GameObject("auSlash");

        auSlash = gameObj.AddComponent<AudioSource>();
        auSlash.loop = false;
        auSlash.clip = (AudioClip)Resources.Load(ResourcePath.listSound[0]);

        auBeam = gameObj.AddComponent<AudioSource>();
        auBeam.loop = false;
        auBeam.clip = (AudioClip)Resources.Load(ResourcePath.listSound[4]);
    }

    /// <summary>
    /// Destroys the live defences, scheduled and added enemies, every tile object, coins, the
    /// slash, the charge effect and the light. Eggs, random decor objects and listCoinEnem are left
    /// untouched. listObject becomes null, so Init must run again before the grid is used.
    /// </summary>
    public void ResetData()
    {
        //Reset listDefence
        if (listDefence != null)
            for (int i = 0; i < listDefence.Length; i++)
            {
                if (listDefence[i] != null && listDefence[i].isLive)
                {
                    listDefence[i].Destroy();
                }
            }

        //Reset listEnemys (not include listAddEnemy)
        if (listEnemy != null)
            for (int i = 0; i < listEnemy.Length; i++)
            {
                if (listEnemy[i] != null && listEnemy[i].isLive)
                {
                    listEnemy[i].Destroy(false);
                }
            }

        //reset listAddEnemy
        for (int i = listAddEnemy.Count - 1; i >= 0; i--)
        {
            if (listAddEnemy[i] != null && ((Enemy)listAddEnemy[i]).isLive)
            {
                ((Enemy)listAddEnemy[i]).Destroy(false);
            }
        }

        foreach (GameObject x in this.listObject)
        {
            UnityEngine.Object.Destroy(x);
        }
        listObject = null;
        if (listCoin != null)
            foreach (Coin x in listCoin)
            {
                if (x != null && !x.isDie)
                {
                    x.Destroy();
                }
            }
        listCoin = null;
        if (slash != null && !slash.isDie)
        {
            slash.Destroy();
        }
        slash = null;
        if (beamNeutron != null && beamNeutron.isLive)
        {
            beamNeutron.Destroy();
        }
        beamNeutron = null;
        if (light != null && !light.isDie)
        {
            light.Destroy();
        }
        light = null;
    }

    /// <summary>
    /// Passes the type on to every defence in turn.
    /// </summary>
    public void changeBoxType(int type)
    {
        Debug.Log("Map CHNAGE " + type);
        for (int i = 0; i < listDefence.Length; i++)
        {
            listDefence[i].changeType(type);
        }
    }

    /// <summary>
    /// Builds an enemy at the given position without adding it to any list; the caller must keep
    /// it, for example in listAddEnemy. The id indexes listScaleEnemy, so it must be 0 to 5.
    /// </summary>
    public Enemy CreateEnemy(int id, Vector3 position)
    {
        Enemy tmp = new Enemy("enemyegg", id, new Vector3(listScaleEnemy[id], listScaleEnemy[id], 1), position);
        tmp.RootPosition = position;
        tmp.increaseVelocity(extraEnemyVelocity, 80);
        return tmp;
    }
    /// <summary>
    /// Loads the animation sprites for each distinct enemy id of this level into the static Enemy
    /// lists, with one slot per id.
    /// </summary>
    public void InitSprite()
    {
        int totalConstantForEnemy = 6;
        ArrayList tmp = new ArrayList();
        // Removes duplicate ids while keeping first-seen order: {2, 0, 2, 5} becomes {2, 0, 5}.
        for (int i = 0; i < listEnemyId.Length; i++)
        {
            bool isAdd = true;
            for (int j = 0; j < tmp.Count; j++)
                isAdd = listEnemyId[i] == (int)(tmp[j]) ? false : isAdd;
            if (tmp.Count == 0 || (isAdd))
            {
                tmp.Add(listEnemyId[i]);
            }
        }
        enemyEachLevel = (int[])tmp.ToArray(typeof(int));

        // The static lists are created once, with six null slots, so any id from 0 to 5 can be
        // assigned by index. Later levels reuse them and overwrite only their own ids.
        if (Enemy.listMoveSprite == null)
        {
            Enemy.listMoveSprite = new ArrayList();
            while (Enemy.listMoveSprite.Count < totalConstantForEnemy)
                Enemy.listMoveSprite.Add(null);
            Debug.Log("Siz " + Enemy.listMoveSprite.Count);

            Enemy.listMoveBriSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listMoveBriSprite.Count < totalConstantForEnemy)
                Enemy.listMoveBriSprite.Add(null);

            Enemy.listDieSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listDieSprite.Count < totalConstantForEnemy)
                Enemy.listDieSprite.Add(null);

            Enemy.listAttackSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listAttackSprite.Count < totalConstantForEnemy)
                Enemy.listAttackSprite.Add(null);

            Enemy.listAttackBriSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listAttackBriSprite.Count < totalConstantForEnemy)
                Enemy.listAttackBriSprite.Add(null);

            Enemy.listRunSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listRunSprite.Count < totalConstantForEnemy)
                Enemy.listRunSprite.Add(null);

            Enemy.listRunBriSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listRunBriSprite.Count < totalConstantForEnemy)
                Enemy.listRunBriSprite.Add(null);

            Enemy.listJumpSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listJumpSprite.Count < totalConstantForEnemy)
                Enemy.listJumpSprite.Add(null);

            Enemy.listJumpBriSprite = new ArrayList(totalConstantForEnemy);
            while (Enemy.listJumpBriSprite.Count < totalConstantForEnemy)
                Enemy.listJumpBriSprite.Add(null);
        }

        for (int i = 0; i < enemyEachLevel.Length; i++)
        {
            // The path is "Enemy/" plus the id's resource folder, with "/" and the subfolder added
            // only when the subfolder name is not empty.
            Sprite[] moveSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                + (ResourcePath.enemyMove[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyMove[enemyEachLevel[i]] : string.Empty));
            Enemy.listMoveSprite[enemyEachLevel[i]] = moveSpriteTmp;

            Sprite[] moveBriSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                + (ResourcePath.enemyMoveBri[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyMoveBri[enemyEachLevel[i]] : string.Empty));
            Enemy.listMoveBriSprite[enemyEachLevel[i]] = moveBriSpriteTmp;

            Sprite[] dieSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                + (ResourcePath.enemyDie[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyDie[enemyEachLevel[i]] : string.Empty));
            Enemy.listDieSprite[enemyEachLevel[i]] = dieSpriteTmp;


            Sprite[] attackSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                + (ResourcePath.enemyAttack[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyAttack[enemyEachLevel[i]] : string.Empty));
            Enemy.listAttackSprite[enemyEachLevel[i]] = attackSpriteTmp;

            Sprite[] attackBriSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                + (ResourcePath.enemyAttackBri[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyAttackBri[enemyEachLevel[i]] : string.Empty));
            Enemy.listAttackBriSprite[enemyEachLevel[i]] = attackBriSpriteTmp;


            // Only ids 2, 4 and 5 load run sprites.
            if (enemyEachLevel[i] == 2 || enemyEachLevel[i] == 4 || enemyEachLevel[i] == 5)
            {
                Sprite[] runSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                  + (ResourcePath.enemyRun[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyRun[enemyEachLevel[i]] : string.Empty));
                Sprite[] runBriSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                   + (ResourcePath.enemyRunBri[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyRunBri[enemyEachLevel[i]] : string.Empty));
                Enemy.listRunSprite[enemyEachLevel[i]] = runSpriteTmp;
                Enemy.listRunBriSprite[enemyEachLevel[i]] = runBriSpriteTmp;
            }
            // Only id 3 loads jump sprites.
            if (enemyEachLevel[i] == 3)
            {
                Sprite[] jumpSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                  + (ResourcePath.enemyJump[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyJump[enemyEachLevel[i]] : string.Empty));
                Sprite[] jumpBriSpriteTmp = Resources.LoadAll<Sprite>("Enemy/" + ResourcePath.enemyResource[enemyEachLevel[i]]
                   + (ResourcePath.enemyJumpBri[enemyEachLevel[i]].Length > 0 ? "/" + ResourcePath.enemyJumpBri[enemyEachLevel[i]] : string.Empty));
                Enemy.listJumpSprite[3] = jumpSpriteTmp;
                Enemy.listJumpBriSprite[3] = jumpBriSpriteTmp;
            }
        }
    }
}
