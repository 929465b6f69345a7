using UnityEngine;

/// <summary>
/// A coin that flies to a target and dies there. Type 1 is a stage-clear coin: it starts
/// hidden (scale zero) and Map shows it, plays its sound, counts it and sets isMove. Type 2 is
/// dropped by a dead zombie: it joins Map.listCoinEnem, waits a moment, then plays its sound and
/// flies to the coin counter, which gains 1 when it arrives.
/// </summary>
public class Coin
{
    GameObject coin;
    int type;
    Vector3 target;
    int framesLeft;

    public AudioSource auBG;
    public Defence defObj;
    // When the coin's turn comes, in milliseconds since the level loaded.
    public int timePerform;
    public bool isMove;
    public bool isDie;

    public Coin(string spritePath, Vector3 pos, Vector3 scale, int type)
    {
        this.type = type;
        coin = new GameObject("coin");
        coin.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(spritePath);
        coin.transform.position = pos;
        coin.transform.localScale = type == 1 ? Vector3.zero : scale;
        auBG = coin.AddComponent<AudioSource>();
        auBG.loop = false;
        auBG.clip = Resources.Load(ResourcePath.listSound[1]) as AudioClip;
        if (type == 2)
        {
            timePerform = (int)(Time.timeSinceLevelLoad * 1000) + 300;
            // The coin icon StageMenu draws; a short flight of half a second.
            MoveAndDestroy(new Vector3(GM.unit * 2.5f, GM.height / 2f - GM.unit * 1.1f, pos.z), 30);
            Map.listCoinEnem.Add(this);
        }
    }

    public Vector3 Scale
    {
        get { return coin.transform.localScale; }
        set { coin.transform.localScale = value; }
    }

    /// <summary>
    /// Sets where the coin flies and in how many frames; it starts when isMove is set.
    /// </summary>
    public void MoveAndDestroy(Vector3 target, int frames)
    {
        this.target = target;
        framesLeft = frames;
    }

    public void Update()
    {
        if (isDie)
        {
            return;
        }
        // A scene load destroyed the object while the coin sat in a static list.
        if (coin == null)
        {
            isDie = true;
            return;
        }
        if (type == 2 && !isMove && (int)(Time.timeSinceLevelLoad * 1000) >= timePerform)
        {
            isMove = true;
            auBG.Play();
        }
        if (!isMove)
        {
            return;
        }
        if (framesLeft > 1)
        {
            coin.transform.position += (target - coin.transform.position) / framesLeft;
            framesLeft--;
            return;
        }
        coin.transform.position = target;
        if (type == 2)
        {
            GM.currentCoin += 1;
        }
        Destroy();
    }

    public void Destroy()
    {
        Object.Destroy(coin);
        isDie = true;
    }
}
