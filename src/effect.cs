/*
 * Shows sprite-sheet animations at a world position and, through Egg, an egg the player can tap
 * away or that hatches into an enemy. Effect builds its own GameObject, picks a scale and frame
 * duration by type, and in Update chooses the frame from the milliseconds since creation. It
 * destroys itself when a one-shot animation ends or a DestroyAfter delay passes. Egg adds touch
 * counting, hatching through GM.map and a short hop.
 */
using UnityEngine;

//Doi tuong luu tru thong tin hieu ung do hoa
public class Effect
{
    GameObject effect;
    public int Type;
    Vector3 position;
    Sprite[] listSprite;
    int effectTime;
    bool isDestroy;
    bool isLoop;
    public int timeIndex= -1;
    int timeBeDestroy = -1;
    int timeBeginDestroy = -1;
    int effectRender = 20;


    public Effect(int type, Vector3 pos, bool isloop = true)
    {

        // Scale per type index, so type must be 0 to 6.
        float[] scale = { GM.unit * 2, GM.unit * 4, GM.unit * 2, GM.unit * 2, GM.unit * 2, GM.unit*2, GM.unit / 2 };
       
        this.Type = type;

        // Milliseconds per frame: 20 by default, 60 for type 3 and 10 for type 6.
        if (Type == 3)
        {
            effectRender = 60;

        }
        if (Type == 6)
        {
            effectRender = 10;

        }
        position = pos - new Vector3(0, 0, 0.1f);

        effect = new GameObject("effect" + type);
        listSprite = Resources.LoadAll<Sprite>(ResourcePath.listEffect[type]);
        effect.AddComponent<SpriteRenderer>().sprite = listSprite[0];
        effect.transform.localScale = new Vector3(scale[type], scale[type], 1);
        effect.transform.position = position;
        // Type 0 is drawn at 80% opacity and, since Update skips it, keeps its first frame until
        // destroyed.
        if (type==0)
        {
            Color c = effect.GetComponent<SpriteRenderer>().color;
            c.a = 0.8f;
            effect.GetComponent<SpriteRenderer>().color = c;
        }

        effectTime = (int)(Time.timeSinceLevelLoad * 1000);
        isDestroy = false;

        isLoop = isloop;

        Debug.Log("Spryelend " + listSprite.Length);
    }

    public Vector3 Scale
    {
        set { effect.transform.localScale = value; }
    }

    public int numberSprite
    {
        get { return listSprite.Length; }
    }
    public void Update()
    {
        if (Type==0)
        {}
        else {
            // With effectRender 60 and 12 sprites, 130 ms after creation gives frame 2, and the
            // cycle repeats every 720 ms.
            timeIndex = ((int)(Time.timeSinceLevelLoad * 1000) - effectTime) / effectRender % listSprite.Length;
            effect.GetComponent<SpriteRenderer>().sprite = listSprite[timeIndex];
            // A non-looping effect is destroyed as soon as its last frame is due, even when a slow
            // frame skips past it.
            if (!isLoop && ((int)(Time.timeSinceLevelLoad * 1000) - effectTime) / effectRender >= listSprite.Length - 1)
            {
                Destroy();
            }
        }  

        // This is the DestroyAfter timer, which stays off while timeBeginDestroy is -1.
        if (timeBeginDestroy > 0 && (int)(Time.timeSinceLevelLoad * 1000) - timeBeginDestroy> timeBeDestroy)
        {
            Destroy();
          
        }
     
    }
    public Vector3 Position
    {
        get { return position; }
        set
        {
            position = value;
            effect.transform.position = value;
        }
    }

    public Vector3 Size
    {
        get { return effect.GetComponent<SpriteRenderer>().bounds.size; }
    }

    /// <summary>
    /// DESTROY
    /// </summary>

    public void Destroy()
    {
        // Update reads listSprite, which is cleared here, so Update must only run while isLive is
        // true.
        listSprite = null;
        GameObject.Destroy(effect);
        isDestroy = true;
    }

   /// <summary>
   /// The delay is in milliseconds, counted from this call.
   /// </summary>
   public void DestroyAfter(int time)
    {
        timeBeginDestroy= (int)(Time.timeSinceLevelLoad * 1000);
        timeBeDestroy = time;
    }
    public bool isLive
    {
        get { return !isDestroy; }
    }
}

public class Egg : Effect
{
    
    public int liveScore;
    public int timeOpen;

    public Egg(int typeEgg, Vector3 pos) : base(typeEgg, pos)
    { 
        // Only type 1 starts with four hits; other types start at 0, so their first tap destroys
        // them.
        if (typeEgg==1)
        {
            liveScore = 4;
        }
        posEnem = pos;
        timeOpen = (int)(Time.timeSinceLevelLoad * 1000);
        force = 0.9f;
        xpos = Random.Range(-GM.unit / 5, GM.unit / 5);

        idEnem = Random.Range(0, 1);
    } 

    float force;
    float xpos;
    int idEnem;
    Vector3 posEnem;
    public void Update()
    {
        base.Update();
        if (!isLive)
        {
            return;
        }
        foreach (Touch touch in Input.touches)
        {
            Vector2 wp = new Vector2(Camera.main.ScreenToWorldPoint(touch.position).x, Camera.main.ScreenToWorldPoint(touch.position).y);

            if (touch.phase == TouchPhase.Began)
            {
               
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                // A tap counts on release, when the world touch point lies within the egg's
                // bounds.
                if (Pos.Contains(Position, Size, wp))
                {
                    liveScore--;
                    if (liveScore <= 0)
                    {
                        Destroy();
                        return;
                    }
                }
                
            }
           
        }

        // If the egg survives 5000 ms it hatches: an enemy is created at posEnem, queued in
        // listAddEnemy, and the egg is removed.
        if ((int)(Time.timeSinceLevelLoad * 1000) - timeOpen > 5000)
        {
            Enemy enemy = GM.map.CreateEnemy(idEnem, posEnem);
            GM.map.listAddEnemy.Add(enemy);
            Destroy();
        }
        Jump();
    }

    /// <summary>
    /// force starts at 0.9 and drops by 0.03 per call, so the egg rises, slows and falls back near
    /// its start over about 61 calls. Each call also drifts it sideways by xpos unless it is left
    /// of -GM.width / 2. Once force is below -0.9 it is set to 1, which ends the hop and moves
    /// posEnem to the landing x.
    /// </summary>
    void Jump()
    {
        if (Mathf.Abs(force) == 1f)
        {
           return;
        }
       
        if (force <= 1f)
        {
            float a =(Position.x > -GM.width / 2) ? xpos : 0;
            Position += new Vector3(0, GM.unit / 6, 0) * force + new Vector3(a, 0, 0);

            if (force < -0.9f)
            {
                force = 1;
                posEnem = new Vector3(Position.x,posEnem.y,posEnem.z);
            }
            else
            {
                force -= 0.03f;
            }
        }

    }

}
