/*
 * Each level is a constructor that only fills the fields Map reads and then calls Init, so a level
 * is picked by constructing its class. The three zombie arrays are parallel: entry i is a zombie
 * of type listEnemyId[i], spawned at listEnemyPositon[i] with the offset listEnemyYPositon[i], so
 * the three must stay the same length, as they are in every map here. Every spawn list starts at 0
 * and rises. Both column settings give ground of about the same width: 14 × 1.33 = 18.62 and 20 ×
 * 0.93 = 18.6 units.
 */
using UnityEngine;

// The level maps GameStageController creates, one class a level. Each loads its layout from
// Resources/Map/<class name>.txt (seven lines, the top row first: 0 empty, 1xx a defence with
// object sprite xx-1, 2xx ground with tile sprite xx-1, 4xx a moving object), sets the theme
// (MapLevel: 0 grass, 1 graveyard, 2 desert, by blocks of four levels as Stage11's backgrounds)
// and its zombies: enemy types, spawn times in ms after play starts (whole seconds, since
// Map.Update truncates the game time) and a height offset for each. Init() then builds the map.
// Levels 1-12 use 14 columns of 1.33-unit tiles, levels 13 and up 20 columns of 0.93-unit tiles,
// so the ground covers the screen. A type 4 zombie's eggs hatch type 0, so every map that has
// one also spawns type 0, whose sprites are then loaded. A type 3 zombie jumps only a defence
// whose centre is below its own: defence 106 (object sprite 5, a low rock) is the one it jumps.

/// <summary>Level 1.</summary>
public class Map11 : Map
{
    public Map11()
    {
        // Init runs last, once the layout, the theme and the zombie arrays are in place.
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map11");
        maxLineMap = 14;
        listEnemyId = new int[] { 0, 0, 0, 0, 0 };
        // The gaps are 3, 3, 4 and 4 seconds, so the fifth and last zombie comes at 14 s.
        listEnemyPositon = new int[] { 0, 3000, 6000, 10000, 14000 };
        // The array is sized from listEnemyId rather than written out, so adding a zombie to the
        // two lists above cannot leave it short. A new float array is all zeros, so no zombie in
        // any map here is raised or lowered.
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 2.</summary>
public class Map12 : Map
{
    /// <summary>
    /// The only map in this file that sets listMoveObjRange, and it does so before Init like the
    /// other fields.
    /// </summary>
    public Map12()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map12");
        maxLineMap = 14;
        listEnemyId = new int[] { 0, 0, 0, 0, 0, 0 };
        // Six type 0 zombies over the same 14 s as level 1, so the gaps shrink to 2 or 3 s.
        listEnemyPositon = new int[] { 0, 3000, 5000, 8000, 11000, 14000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        // The layout's one moving object (401, row 5, above the zombies' path): two units either way.
        listMoveObjRange = new Vector3[] { new Vector3(GM.unit * 2, 0, 0) };
        Init();
    }
}

/// <summary>Level 3.</summary>
public class Map13 : Map
{
    public Map13()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map13");
        maxLineMap = 14;
        // Type 1 first appears here, as every third spawn at 5, 10 and 16 s, among four type 0.
        listEnemyId = new int[] { 0, 0, 1, 0, 1, 0, 1 };
        listEnemyPositon = new int[] { 0, 3000, 5000, 8000, 10000, 13000, 16000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 4.</summary>
public class MapBoss11 : Map
{
    public MapBoss11()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/MapBoss11");
        maxLineMap = 14;
        // Eight zombies over 17 s; the fourth, at 6 s, is type 4, alongside four type 0 in the
        // same list.
        listEnemyId = new int[] { 0, 1, 0, 4, 1, 0, 0, 1 };
        listEnemyPositon = new int[] { 0, 2000, 4000, 6000, 9000, 11000, 14000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 5.</summary>
public class Map14 : Map
{
    public Map14()
    {
        // The theme moves to 1 at level 5, the first of the second block of four.
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/Map14");
        maxLineMap = 14;
        listEnemyId = new int[] { 2, 2, 0, 2, 0, 2, 0 };
        // Type 2 opens at 0 and 2 s, then nothing comes for ten seconds; from 12 s a zombie
        // arrives every one or two seconds up to 19 s.
        listEnemyPositon = new int[] { 0, 2000, 12000, 13000, 15000, 17000, 19000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 6.</summary>
public class Map15 : Map
{
    public Map15()
    {
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/Map15");
        maxLineMap = 14;
        // Eight zombies to 17 s, three of them type 2, at 4, 9 and 17 s.
        listEnemyId = new int[] { 0, 1, 2, 0, 2, 1, 0, 2 };
        listEnemyPositon = new int[] { 0, 2000, 4000, 7000, 9000, 12000, 15000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 7.</summary>
public class Map16 : Map
{
    public Map16()
    {
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/Map16");
        maxLineMap = 14;
        // Nine zombies, three each of types 0, 1 and 2, the last at 18 s.
        listEnemyId = new int[] { 1, 0, 2, 1, 0, 2, 1, 2, 0 };
        listEnemyPositon = new int[] { 0, 2000, 4000, 6000, 8000, 10000, 13000, 15000, 18000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 8.</summary>
public class MapBoss12 : Map
{
    public MapBoss12()
    {
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/MapBoss12");
        maxLineMap = 14;
        // The fourth spawn, at 5 s, is type 5, which no earlier level uses; nine zombies in all,
        // up to 17 s.
        listEnemyId = new int[] { 0, 1, 0, 5, 2, 1, 0, 2, 1 };
        listEnemyPositon = new int[] { 0, 2000, 3000, 5000, 7000, 9000, 12000, 14000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 9.</summary>
public class Map17 : Map
{
    public Map17()
    {
        // The theme becomes 2 from level 9.
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/Map17");
        maxLineMap = 14;
        // Type 3 first appears here and makes up half of the eight zombies, at 0, 5, 12 and 17 s.
        listEnemyId = new int[] { 3, 0, 3, 0, 1, 3, 0, 3 };
        listEnemyPositon = new int[] { 0, 3000, 5000, 8000, 10000, 12000, 15000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 10.</summary>
public class Map18 : Map
{
    public Map18()
    {
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/Map18");
        maxLineMap = 14;
        listEnemyId = new int[] { 0, 1, 3, 0, 3, 1, 3, 0, 1, 3 };
        // Ten zombies, evenly spaced every 2 s from 0 to 18 s.
        listEnemyPositon = new int[] { 0, 2000, 4000, 6000, 8000, 10000, 12000, 14000, 16000, 18000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 11.</summary>
public class Map19 : Map
{
    public Map19()
    {
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/Map19");
        maxLineMap = 14;
        // Eleven zombies using all of types 0 to 3; the gap is 1 s only between 4 and 5 s, and 2 s
        // everywhere else.
        listEnemyId = new int[] { 0, 1, 2, 3, 0, 3, 1, 2, 3, 0, 1 };
        listEnemyPositon = new int[] { 0, 2000, 4000, 5000, 7000, 9000, 11000, 13000, 15000, 17000, 19000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 12.</summary>
public class MapBoss13 : Map
{
    public MapBoss13()
    {
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/MapBoss13");
        maxLineMap = 14;
        // Type 4 again as the fourth spawn, at 5 s; eleven zombies with a single 1 s gap at the
        // start, then one every 2 s up to 19 s.
        listEnemyId = new int[] { 0, 1, 3, 4, 0, 1, 3, 0, 1, 3, 0 };
        listEnemyPositon = new int[] { 0, 1000, 3000, 5000, 7000, 9000, 11000, 13000, 15000, 17000, 19000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 13.</summary>
public class Map21 : Map
{
    public Map21()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map21");
        // From level 13 the grid widens to 20 columns, and the theme cycle starts again at 0.
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 1, 0, 2, 1, 3, 0, 1, 2, 3, 0, 1 };
        // Twelve zombies in 18 s, with gaps of 1 or 2 s.
        listEnemyPositon = new int[] { 0, 1000, 3000, 4000, 6000, 8000, 9000, 11000, 13000, 14000, 16000, 18000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 14.</summary>
public class Map22 : Map
{
    public Map22()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map22");
        maxLineMap = 20;
        // Twelve zombies to 17 s: four each of types 0 and 1, and two each of types 2 and 3.
        listEnemyId = new int[] { 1, 0, 3, 0, 2, 1, 0, 3, 1, 2, 0, 1 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 4000, 5000, 7000, 8000, 10000, 12000, 13000, 15000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 15.</summary>
public class Map23 : Map
{
    public Map23()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map23");
        maxLineMap = 20;
        // Thirteen zombies to 17 s: four of type 0, four of type 1, two of type 2 and three of
        // type 3.
        listEnemyId = new int[] { 0, 1, 2, 0, 3, 1, 0, 2, 3, 1, 0, 3, 1 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 4000, 5000, 6000, 8000, 9000, 11000, 12000, 14000, 15000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 16.</summary>
public class MapBoss21 : Map
{
    public MapBoss21()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/MapBoss21");
        maxLineMap = 20;
        // Type 5 is again the fourth spawn, now at 3 s instead of the 5 s it had in level 8.
        listEnemyId = new int[] { 0, 1, 0, 5, 2, 1, 3, 0, 1, 2, 0, 3, 1 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 5000, 6000, 7000, 9000, 10000, 12000, 13000, 15000, 16000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 17.</summary>
public class Map24 : Map
{
    public Map24()
    {
        // The theme returns to 1 for levels 17 to 20.
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/Map24");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 2, 1, 0, 2, 3, 1, 0, 2, 1, 3, 0, 2, 1 };
        // Fourteen zombies to 16 s; the 1 s rhythm breaks with a 2 s gap after 3, 8 and 12 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 5000, 6000, 7000, 8000, 10000, 11000, 12000, 14000, 15000, 16000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 18.</summary>
public class Map25 : Map
{
    public Map25()
    {
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/Map25");
        maxLineMap = 20;
        listEnemyId = new int[] { 1, 2, 0, 2, 1, 3, 0, 2, 1, 0, 3, 2, 1, 0 };
        // Fourteen zombies to 15 s, with 2 s gaps only after 4 and 9 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 6000, 7000, 8000, 9000, 11000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 19.</summary>
public class Map26 : Map
{
    public Map26()
    {
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/Map26");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 2, 1, 2, 0, 3, 1, 2, 0, 2, 1, 3, 0, 2, 1 };
        // Fifteen zombies to 15 s, five of them type 2, with one 2 s gap between 6 and 8 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 8000, 9000, 10000, 11000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 20.</summary>
public class MapBoss22 : Map
{
    public MapBoss22()
    {
        MapLevel = 1;
        readMap = new ReadMapFile().Load("Map/MapBoss22");
        maxLineMap = 20;
        // Type 4 is the fourth spawn, at 3 s; fifteen zombies to 15 s, with one 2 s gap between 8
        // and 10 s.
        listEnemyId = new int[] { 0, 1, 2, 4, 0, 1, 2, 3, 0, 1, 2, 0, 3, 1, 0 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 10000, 11000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 21.</summary>
public class Map27 : Map
{
    public Map27()
    {
        // The theme is 2 for levels 21 to 24.
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/Map27");
        maxLineMap = 20;
        // Sixteen zombies, exactly one a second from 0 to 15 s, six of them type 3.
        listEnemyId = new int[] { 0, 3, 1, 3, 0, 2, 3, 1, 0, 3, 1, 2, 3, 0, 1, 3 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 22.</summary>
public class Map28 : Map
{
    public Map28()
    {
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/Map28");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 1, 3, 2, 0, 3, 1, 0, 2, 3, 1, 0, 3, 2, 1, 3, 0 };
        // Seventeen zombies, one a second up to 16 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000, 15000, 16000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 23.</summary>
public class Map29 : Map
{
    public Map29()
    {
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/Map29");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 3, 1, 2, 3, 0, 1, 3, 2, 0, 3, 1, 2, 0, 3, 1, 3, 0 };
        // Eighteen zombies, one a second up to 17 s, which ties MapBoss23 for the most in this
        // file.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000, 15000, 16000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 24.</summary>
public class MapBoss23 : Map
{
    public MapBoss23()
    {
        MapLevel = 2;
        readMap = new ReadMapFile().Load("Map/MapBoss23");
        maxLineMap = 20;
        // Type 5 is the fourth spawn, at 3 s, in a list of eighteen zombies arriving one a second.
        listEnemyId = new int[] { 0, 1, 3, 5, 0, 2, 1, 3, 0, 1, 2, 3, 0, 1, 3, 2, 0, 1 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000, 15000, 16000, 17000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 25, past GM.totalLevel.</summary>
public class Map31 : Map
{
    public Map31()
    {
        // Every map from level 25 on uses theme 0, so all eleven of these levels show the first
        // background.
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map31");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 1, 0, 2, 1, 0, 3, 1, 0, 2, 1, 0 };
        // Twelve zombies to 16 s, with gaps alternating between 1 and 2 s.
        listEnemyPositon = new int[] { 0, 1000, 3000, 4000, 6000, 7000, 9000, 10000, 12000, 13000, 15000, 16000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 26, past GM.totalLevel.</summary>
public class Map32 : Map
{
    public Map32()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map32");
        maxLineMap = 20;
        listEnemyId = new int[] { 1, 0, 2, 0, 3, 1, 0, 2, 1, 3, 0, 1, 0 };
        // Thirteen zombies to 16 s, with 2 s gaps after 2, 6, 10 and 14 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 4000, 5000, 6000, 8000, 9000, 10000, 12000, 13000, 14000, 16000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 27, past GM.totalLevel.</summary>
public class Map33 : Map
{
    public Map33()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map33");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 2, 1, 0, 3, 1, 2, 0, 1, 3, 0, 2, 1 };
        // Thirteen zombies to 15 s, with 2 s gaps after 3, 8 and 13 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 5000, 6000, 7000, 8000, 10000, 11000, 12000, 13000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 28, past GM.totalLevel: the zombies and layout of level 16's boss map.</summary>
public class MapBoss31 : Map
{
    public MapBoss31()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/MapBoss31");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 1, 0, 5, 2, 1, 3, 0, 1, 2, 0, 3, 1 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 5000, 6000, 7000, 9000, 10000, 12000, 13000, 15000, 16000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 29, past GM.totalLevel.</summary>
public class Map34 : Map
{
    public Map34()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map34");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 1, 3, 0, 2, 1, 0, 3, 1, 2, 0, 1, 3, 0 };
        // Fourteen zombies to 15 s, with 2 s gaps after 4 and 10 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 6000, 7000, 8000, 9000, 10000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 30, past GM.totalLevel.</summary>
public class Map35 : Map
{
    public Map35()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map35");
        maxLineMap = 20;
        listEnemyId = new int[] { 1, 0, 2, 3, 0, 1, 2, 0, 3, 1, 0, 2, 1, 0 };
        // Fourteen zombies to 14 s, with one 2 s gap between 6 and 8 s.
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 8000, 9000, 10000, 11000, 12000, 13000, 14000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 31, past GM.totalLevel.</summary>
public class Map36 : Map
{
    public Map36()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map36");
        maxLineMap = 20;
        // Fifteen zombies, one a second from 0 to 14 s.
        listEnemyId = new int[] { 0, 3, 1, 0, 2, 1, 3, 0, 1, 2, 0, 3, 1, 0, 2 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 32, past GM.totalLevel: the zombies and layout of level 20's boss map.</summary>
public class MapBoss32 : Map
{
    public MapBoss32()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/MapBoss32");
        maxLineMap = 20;
        listEnemyId = new int[] { 0, 1, 2, 4, 0, 1, 2, 3, 0, 1, 2, 0, 3, 1, 0 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 10000, 11000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 33, past GM.totalLevel.</summary>
public class Map37 : Map
{
    public Map37()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map37");
        maxLineMap = 20;
        // The same one-a-second timing as level 31, fifteen zombies to 14 s, in a different order
        // of types.
        listEnemyId = new int[] { 0, 1, 2, 3, 0, 1, 3, 2, 0, 1, 3, 0, 2, 1, 0 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 34, past GM.totalLevel.</summary>
public class Map38 : Map
{
    public Map38()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map38");
        maxLineMap = 20;
        // Sixteen zombies, one a second up to 15 s.
        listEnemyId = new int[] { 1, 0, 3, 2, 0, 1, 3, 0, 2, 1, 3, 0, 1, 2, 0, 3 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}

/// <summary>Level 35, past GM.totalLevel.</summary>
public class Map39 : Map
{
    public Map39()
    {
        MapLevel = 0;
        readMap = new ReadMapFile().Load("Map/Map39");
        maxLineMap = 20;
        // Sixteen zombies, one a second up to 15 s, four of them type 3, at 2, 5, 9 and 13 s.
        listEnemyId = new int[] { 0, 1, 3, 2, 0, 3, 1, 2, 0, 3, 1, 0, 2, 3, 1, 0 };
        listEnemyPositon = new int[] { 0, 1000, 2000, 3000, 4000, 5000, 6000, 7000, 8000, 9000, 10000, 11000, 12000, 13000, 14000, 15000 };
        listEnemyYPositon = new float[listEnemyId.Length];
        Init();
    }
}
