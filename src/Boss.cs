/*
 * Wraps one sprite-animated boss. The constructor uses the id to pick a scale and resource
 * folders, loads the stand, attack, move, die and hurt sprite lists, and builds a GameObject that
 * shows the first stand frame. Subclasses drive the animation by writing the timer and step fields
 * and swapping the renderer's sprite. They move the boss through Position, which keeps the stored
 * vector and the transform together.
 */
using UnityEngine;

public class Boss
{
    public GameObject boss;
    Vector3 position;
    public  Sprite[] listStandSprite;//Danh sach hinh dung im
    public  Sprite[] listAttackSprite;//Danh sach hinh dung tan cong
    public Sprite[] listMoveSprite;
    public Sprite[] listDieSprite;
    public Sprite[] listHurtSprite; 
    /// <summary>
    /// Holds the constructor's id, which indexes every table there.
    /// </summary>
    public int Type;

    /// <summary>
    /// Subclasses store the level time in milliseconds when an attack starts; zero means no attack
    /// is running.
    /// </summary>
    public int bossAttackTime;//Thoi diem tan cong
    public int bossAttack2Time;
    /// <summary>
    /// Subclasses use this as a count of stand-animation loops left to rest (3 or 4), not as a
    /// timestamp.
    /// </summary>
    public int bossRestTime;//Thoi diem nghi
    public int bossDieTime;//Thoi diem chet
    public int bossHurtTime;
   
    public float bossMoveStep;//Muc tieu di chuyen
    public int bossMoveTime;//Thoi diem di chuyen
    public bool bossDirection;//Huong mat

    /// <summary>
    /// Milliseconds per frame: subclasses divide elapsed milliseconds by these, so 250 ms at 80
    /// gives frame 3.
    /// </summary>
    public int StandRender = 80;//Time
    public int AttackRender = 80;//Time
    public int DieRender = 80;//Time
    public int HurtRender = 80;//Time
    public int MoveRender = 80;

    public static bool BOSS_LEFT=false;//Boss quay mat sang trai
    public static bool BOSS_RIGHT=true;//Boss quay mat sang Phai

    public float bosscurrentHP;

    public Boss(int id, Vector3 pos)
	{
		
        // Every table is indexed by id, so id must lie from 0 to 9.
        float[] scale = new float[] { GM.unit / 2f, GM.unit / 2f, GM.unit / 2f, GM.unit / 2f, GM.unit / 1.4f, GM.unit, GM.unit, GM.unit * 2f, GM.unit * 2f, GM.unit * 2f };
        string[] path = new string[] { "", "FireWizard/Idle", "IceWizard/Idle", "MagicWizard/Idle", "2_Jack/Idle", "", "Player/Player_5_Santa/Idle", "3_Orc1/Idle", "3_Orc2/Idle", "3_Orc3/Idle" };
        string[] pathAttack = new string[] { "", "FireWizard/Attack", "IceWizard/Attack", "MagicWizard/Attack", "2_Jack/Slide", "", "Player/Player_5_Santa/Attack", "3_Orc1/Attack", "3_Orc2/Attack", "3_Orc3/Attack" };
        string[] pathMove = new string[] { "", "FireWizard/Run", "IceWizard/Run", "MagicWizard/Run", "2_Jack/Run", "", "Player/Player_5_Santa/Run", "3_Orc1/Run", "3_Orc2/Run", "3_Orc3/Run" };
        string[] pathDie = new string[] { "", "FireWizard/Die", "IceWizard/Die", "MagicWizard/Die", "2_Jack/Die", "", "Player/Player_5_Santa/Dead", "3_Orc1/Die", "3_Orc2/Die", "3_Orc3/Die" };
        string[] pathHurt = new string[] { "", "FireWizard/Hurt", "IceWizard/Hurt", "MagicWizard/Hurt", "", "", "", "3_Orc1/Hurt", "3_Orc2/Hurt", "3_Orc3/Hurt" };
       
        this.Type = id;
        this.position = pos;
        // Id 6 loads from the resources root; every other id loads under the Boss folder.
        listStandSprite = Resources.LoadAll<Sprite>((id == 6 ? "" : "Boss/") + path[id]);
        listAttackSprite = Resources.LoadAll<Sprite>((id == 6 ? "" : "Boss/") + pathAttack[id]);
        listMoveSprite = Resources.LoadAll<Sprite>((id == 6 ? "" : "Boss/") + pathMove[id]);
        listDieSprite = Resources.LoadAll<Sprite>((id == 6 ? "" : "Boss/") + pathDie[id]);

        // Ids 4 and 6 have no hurt folder, so their hurt list reuses the first four die sprites,
        // and their die lists need at least four.
        if (id == 4 || id == 6)
        {
            listHurtSprite = new Sprite[4];
            for (int i = 0; i < 4; i++)
            {
                listHurtSprite[i] = listDieSprite[i];
            }
        }
        else
        {
            listHurtSprite = Resources.LoadAll<Sprite>("Boss/" + pathHurt[id]);
        }
        
        boss = new GameObject("boss");
        // The stand list must not be empty, since frame 0 is shown at once.
        boss.AddComponent<SpriteRenderer>().sprite = listStandSprite[0];
        boss.transform.localScale=new Vector3(scale[id],scale[id],1f);
        boss.transform.position = this.position;
    }
	
    public Vector3 Position
    {
        get
        {
            return position;
        }
        set
        {
            // Subclasses move the boss by assigning this property, which also moves the transform.
            this.position = value;
            boss.transform.position = position;
        }
    }
    public Vector3 Size
    {
        get
        {
            // Renderer bounds are in world space, so the size includes the constructor's scale and
            // changes as frames change.
            return boss.GetComponent<SpriteRenderer>().bounds.size;
        }
    }
    public void Destroy()
    {
        GameObject.Destroy(boss);
        // Also destroys the first stand sprite asset, not only the scene object.
        GameObject.Destroy(listStandSprite[0]);
    }
    /// <summary>
    /// Does nothing here; the subclasses add an Update overload that takes the player's weapon
    /// list.
    /// </summary>
    public virtual void Update()
    {

    }
}
