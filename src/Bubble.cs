/*
 * Shows a bubble over an Enemy that bobs up and down while drifting left, and pops when tapped or
 * when K is released. Popping plays the sprite animation from the pop time, then destroys the
 * bubble and takes 50 from the parent's EnemyTimeBeAttack, marking the parent dead at zero or
 * below. Update is meant to run each frame, and it returns at once after Destroy.
 */
using UnityEngine;

public class Bubble
{
    private int Type;
    protected GameObject bubble = null;
    protected Sprite[] listSprite;
    private Vector3 rootScale;
    private int timeRender;
    private float force;
    private float xpos;
    private Enemy thisParent;
    private bool enable = true;
    public Bubble(int type, Vector3 position,Enemy parent)
    {
        Type = type;
        // type indexes both this array and ResourcePath.listBubble: type 0 is half a unit wide and
        // type 1 a full unit.
        float[] size = { GM.unit/2, GM.unit};
        bubble = new GameObject("bubble");
        listSprite = Resources.LoadAll<Sprite>(ResourcePath.listBubble[type]);
        bubble.AddComponent<SpriteRenderer>().sprite = listSprite[0];
        bubble.transform.position = position;
        bubble.transform.localScale = new Vector3(size[type], size[type], 1);
        rootScale = new Vector3(size[type], size[type], 1);
        force = 0.9f;
        // Both bounds are negative, so every bubble drifts left by a fixed amount each frame.
        xpos = Random.Range(-GM.unit / 30, -GM.unit / 20);
        thisParent = parent;
    }
    public float Scale
    {
        get { return bubble.transform.localScale.x; }
        set { bubble.transform.localScale = new Vector3(value, value, 1); }
    }
    public Vector3 Position
    {
        get { return bubble.transform.position; }
        set { bubble.transform.position = value; }
    }
    public Vector3 Size
    {
        get { return bubble.GetComponent<SpriteRenderer>().bounds.size; }
    }
    public bool isLive
    {
        get { return bubble != null; }
    }
    public void Update()
    {
        if (!isLive) return;
        Jump();
        if(!enable)
        {
            Sprite spriteNow = bubble.GetComponent<SpriteRenderer>().sprite;
            // Pop animation runs at 50 ms per frame from the tap; the bubble pops once frame 5 is
            // due, even when a slow frame skips past it.
            int spriteIndex = ((int)(Time.timeSinceLevelLoad * 1000) - timeRender) / 50% listSprite.Length;
            bubble.GetComponent<SpriteRenderer>().sprite = listSprite[spriteIndex];
            if (((int)(Time.timeSinceLevelLoad * 1000) - timeRender) / 50 >= 5 && bubble.GetComponent<SpriteRenderer>().sprite.name.CompareTo(spriteNow.name) != 0)
            {
                Destroy();
                thisParent.EnemyTimeBeAttack -= 50;
                if (thisParent.EnemyTimeBeAttack <= 0)
                    thisParent.isDie = true;
                return;
            }
        }
        // Input is global, so releasing K pops every live bubble at once; a repeated pop restarts
        // the pop clock.
        if (Input.GetKeyUp(KeyCode.K))
        {
            enable = false;
            timeRender = (int)(Time.timeSinceLevelLoad * 1000);
        }
        for (int i = 0; i < Input.touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            Vector2 vtouch = new Vector2(Camera.main.ScreenToWorldPoint(touch.position).x, Camera.main.ScreenToWorldPoint(touch.position).y);
            if (touch.phase == TouchPhase.Began)
            {
            }
            else
            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                if (Pos.Contains(Position, Size, vtouch)) 
                {
                    enable = false;
                    timeRender = (int)(Time.timeSinceLevelLoad * 1000);
                }
            }
        }
    }
    /// <summary>
    /// force falls 0.03 per frame from 0.9, so the bubble rises, slows, sinks, and after about 60
    /// frames is reset to 0.9.
    /// </summary>
    void Jump()
    {
        
        if (Mathf.Abs(force) == 1)
            return;
        if (force <= 1)
        {
            Position += new Vector3(0, GM.unit / 6, 0) * force + new Vector3(xpos, 0, 0);
            if (force < -0.9f)
            {
                force = 0.9f;
            }
            else force -= 0.03f;
        }
    }
    public void Destroy()
    {
        Object.Destroy(bubble);
        bubble = null;
    }
}
