/*
 * Tracks one breakable obstacle on the map. It wraps a scene GameObject and keeps its hit points
 * in defenceScore. Once those reach zero, Update plays a breaking sound, runs an explosion sprite
 * animation and then calls Destroy, after which isDie is true and isLive is false. The explosion
 * sprites and the single AudioSource are static, loaded by the first construction and shared by
 * every instance.
 */
using UnityEngine;

//doi tuong luu tru thong tin chuong ngai vat
public class Defence
{
    public GameObject defenceObject;
    //Diem mang cua vat can
    public int defenceScore;
    public bool isSound = true;

    Vector3 position;
    bool die = false;

    public int timeDestroy = 0;
    public int timeBeginDestroy = 0;
    public static Sprite[] listExplode;
    public static GameObject auObj;
    public static AudioSource auBroken;
    public int type;
    //Khoi tao vat can
    public Defence(int type, int MapLevel, GameObject obj, int i, int j)
    {
        // Starting hit points indexed by type, so type must be 0 to 5; type 2, for example, starts
        // with 12.
        int[] numberDefence = { 3, 8, 12, 16, 10, 10 };//hp vat can
        Sprite[] listSprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[MapLevel]);                

        defenceObject = obj;
        position = obj.transform.position;

        if (listExplode == null|| listExplode.Length==0)
        {
            listExplode = Resources.LoadAll<Sprite>(ResourcePath.listEffect[0]);
        }
      

        // Works as a flag rather than a timer: it holds the frame count until the animation ends,
        // then drops to 0, and the next Update destroys the object. If no explosion sprites loaded
        // it is 0 from the start, so the first Update destroys the obstacle.
        timeDestroy = listExplode.Length;

        this.type = type;
        defenceScore = numberDefence[type];

        // One sound object and AudioSource serve all obstacles, so a second break restarts the
        // same clip.
        if (auObj == null)
        {
            auObj = new GameObject("auBG");
            auBroken = auObj.AddComponent<AudioSource>();
            auBroken.loop = false;
            auBroken.volume = 0.6f;
            auBroken.clip = (AudioClip)Resources.Load(ResourcePath.listSound[2]);
        }
    }

    //-------------------------#Define ham getter/ setter #-----------------------------------

    public Vector3 Position
    {
        get { return position; }
        set { position = value; defenceObject.transform.position = position; }
    }

    public bool isLive
    {
        get
        {
            if (defenceObject!=null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    public Vector3 Size
    {
        get { return defenceObject.GetComponent<SpriteRenderer>().bounds.size; }
    }


    public bool isDie {
        get { return die; }
        set { die = value; }
    }
    //-------------------------#Define ham chuc nang#--------------------------------------

    public void Update()
    {

        if (isDie)
        {
            return;
        }
        if (timeDestroy <= 0)
        {
            Destroy();
            return;
        }
        // Runs once per break: recording the start time in milliseconds keeps this branch from
        // repeating.
        if (defenceScore <= 0 && timeBeginDestroy <= 0)
        {
        
            if (isSound)
            {
                auBroken.Play();
            }
            timeBeginDestroy = (int)((Time.timeSinceLevelLoad * 1000) );
        }

        if (defenceScore <= 0 && timeDestroy > 0)
        {
            // The explosion shows one frame per 40 ms from the break, so 100 ms after it gives
            // frame 2.
            int index = (int)(((Time.timeSinceLevelLoad * 1000)- timeBeginDestroy) / 40)%(listExplode.Length );

            defenceObject.GetComponent<SpriteRenderer>().sprite = listExplode[index];

            // With 10 frames the last one is reached at 360 ms, which zeroes timeDestroy.
            if ((int)(((Time.timeSinceLevelLoad * 1000)- timeBeginDestroy) / 40) >= (listExplode.Length - 1))
            {
                timeDestroy =0;
            }
        }
    }

    public void changeType(int typeChange)
    {
        type = typeChange;
        // A separate hit-point table, indexed the same way as in the constructor.
        int[] numberDefence = { 5, 8, 12, 16, 10,10 };//hp vat can
        defenceScore = numberDefence[type];

        Sprite s = defenceObject.GetComponent<SpriteRenderer>().sprite;
        // Only types 1, 2 and 3 load a new sprite; any other type keeps the current one.
        if (typeChange==1)
        {
              s = Resources.LoadAll<Sprite>("Stage/Desert/Object")[1];
        }
        if (typeChange == 2)
        {

            s = Resources.LoadAll<Sprite>("Stage/Winter/Object")[2];
        }
        if (typeChange == 3)
        {
            
            s = Resources.Load<Sprite>("Shop/ItemDiaIcon/RubyBox");
        }

        Debug.Log("defecn "+s.name);
        float s1 = defenceObject.GetComponent<SpriteRenderer>().sprite.bounds.size.x;

        defenceObject.GetComponent<SpriteRenderer>().sprite = s;
        
        float s2 = defenceObject.GetComponent<SpriteRenderer>().sprite.bounds.size.x;
        // Scaling by old width over new width keeps the drawn width the same: an old width of 2
        // and a new one of 4 halve the scale.
        defenceObject.transform.localScale = defenceObject.transform.localScale * s1 / s2;
    }


    /// <summary>
    /// The Defence object itself remains with isDie true, so Update returns at once from then on.
    /// </summary>
    public void Destroy()
    {
        GameObject.Destroy(defenceObject);
        defenceObject = null;
        die = true;
    }
}
