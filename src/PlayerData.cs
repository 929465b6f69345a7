/*
 * Serializable record of progress: level counts, listLevelMedal, games played, coin and diamond
 * totals, attack enable flags, isShared and item data.
 */
using System.Collections;

[System.Serializable]
public class PlayerData {

    public int numberLevelUnlocked;
    public int numberLevel;

    public int[] listLevelMedal;
    // Da choi
    public int gamePlayed;

    // tien
    public int totalCoin;

    // kim cuong
    public int totalDiamond;

    public bool enableSlash;
    public bool enableSuperSlash;
    public bool enableAxe;
    public bool enableSuperAxe;
    public bool enableBeam;

    public int numberItem;
    /// <summary>
    /// ArrayList stores object elements, so code that reads them must cast each entry.
    /// </summary>
    public ArrayList listItem;
    public ArrayList listNumberItem;

    public bool isShared;
    
}
