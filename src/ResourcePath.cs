/// <summary>
/// Paths under Resources for everything the game loads by table. Map themes (MapLevel) are 0
/// grass, 1 graveyard and 2 desert; enemy, player, effect and weapon tables are indexed by id.
/// </summary>
public class ResourcePath
{
    // Map themes
    public static string[] listBackGround = { "Stage/Grass/BG", "Stage/Dead/BG", "Stage/Desert/BG" };
    public static string[] listBGTile = { "Stage/Grass/Tile", "Stage/Dead/Tile", "Stage/Desert/Tile" };
    public static string[] listBGObject = { "Stage/Grass/Object", "Stage/Dead/Object", "Stage/Desert/Object" };
    public static string[] listMoveObject = { "Stage/Grass/MoveObject", "Stage/Dead/MoveObject", "Stage/Desert/MoveObject" };

    // Enemies 0-5, loaded as "Enemy/" + enemyResource[id] + "/" + animation. Run frames exist for
    // ids 2, 4 and 5 and jump frames for id 3 only.
    public static string[] enemyResource = { "Zombie0", "Zombie1", "Zombie2", "Zombie3", "Zombie4", "Zombie5" };
    public static string[] enemyMove = { "Move", "Move", "Move", "Move", "Move", "Move" };
    public static string[] enemyMoveBri = { "MoveBri", "MoveBri", "MoveBri", "MoveBri", "MoveBri", "MoveBri" };
    public static string[] enemyDie = { "Die", "Die", "Die", "Die", "Die", "Die" };
    public static string[] enemyAttack = { "Attack", "Attack", "Attack", "Attack", "Attack", "Attack" };
    public static string[] enemyAttackBri = { "AttackBri", "AttackBri", "AttackBri", "AttackBri", "AttackBri", "AttackBri" };
    public static string[] enemyRun = { "", "", "Run", "", "Run", "Run" };
    public static string[] enemyRunBri = { "", "", "RunBri", "", "RunBri", "RunBri" };
    public static string[] enemyJump = { "", "", "", "Jump", "", "" };
    public static string[] enemyJumpBri = { "", "", "", "JumpBri", "", "" };

    // Players 0-5, loaded as "Player/" + playerResource[id] + "/" + animation.
    public static string[] playerResource = { "Player_0", "Player_1", "Player_2", "Player_3", "Player_4", "Player_5_Santa" };
    public static string[] playerStand = { "Idle", "Idle", "Idle", "Idle", "Idle", "Idle" };
    public static string[] playerRun = { "Run", "Run", "Run", "Run", "Run", "Run" };
    public static string[] playerJump = { "Jump", "Jump", "Jump", "Jump", "Jump", "Jump" };
    public static string[] playerDead = { "Dead", "Dead", "Dead", "Dead", "Dead", "Dead" };
    public static string[] playerAttack = { "Attack", "Attack", "Attack", "Attack", "Attack", "Attack" };
    public static string[] playerUseWeapon = { "UseWeapon", "UseWeapon", "UseWeapon", "UseWeapon", "UseWeapon", "UseWeapon" };

    // Effects 0-6: 0 a defence breaking, 1 the beam's charge, 2 a bomb's blast, 3 the egg.
    public static string[] listEffect = { "Effect/Explode", "Effect/Charge", "Effect/Blast", "Effect/Egg", "Effect/Fire", "Effect/Ice", "Effect/Spark" };
    public static string[] listBubble = { "Enemy/Bubble/Small", "Enemy/Bubble/Big" };
    // Under "Enemy/EnemyWeapon/", by EnemyWeapon type 0-4.
    public static string[] listEnemyWeapon = { "Bullet", "Bomb1", "Bomb2", "Bomb3", "Stone" };

    // 0 slash, 1 coin, 2 a defence breaking, 3 a star, 4 the beam.
    public static string[] listSound = { "Sound/slash", "Sound/coin", "Sound/broken", "Sound/starPop", "Sound/beam" };
    public static string coinGold1 = "Item/coinGold";

    public static string PauseBtnPath = "UI/pauseButton";
    public static string homeBtnPath = "UI/homeButton";
    public static string bShopPath = "UI/shopButton";

    // Item buttons: items 101-103 by id % 100 - 1, and items 207-208 by id % 100 - 7.
    public static string[] listItemButtonPath = { "Shop/ItemIcon/Item101", "Shop/ItemIcon/Item102", "Shop/ItemIcon/Item103" };
    public static string[] listItemButtonDiaPath = { "Shop/ItemDiaIcon/Item207", "Shop/ItemDiaIcon/RubyBox" };
}
