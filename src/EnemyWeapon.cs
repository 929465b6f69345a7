/*
 * Moves, animates and damages the player for one enemy projectile through Update, which its owner
 * calls each frame. Type 0 flies left by GM.unit/6 per frame, and on touching the player it hurts
 * them once and destroys itself. Other types drop toward a ground line. Once the delay given
 * through setTime passes, types 1 to 3 boom: Boom fades the sprite, plays an Effect and hurts the
 * player on overlap, then destroys the weapon when the effect ends.
 */
using UnityEngine;

public class EnemyWeapon {
	private GameObject weapon;
	public int Type;
	private Vector3 Scale;
	private Vector3 position;
	public Vector3 rootPosition;
	private Sprite[] listSprite;
	public bool isDie = false;
	private int onTime;
	private int beginTime;
	private Effect effect;
	private bool isBooming = false;

	/// <summary>
	/// Milliseconds per animation frame.
	/// </summary>
	private int frame = 70;
	/// <summary>
	/// Vertical speed while falling. It starts at 0 and drops by 0.05 per update.
	/// </summary>
	private float fallA;

	private int renderTime = 0;
	/// <summary>
	/// Blocks repeated player damage while contact lasts.
	/// </summary>
	private bool weaponHurt = false;
    public EnemyWeapon(string name,int type,Vector3 pos){
		weapon = new GameObject(name);
		float[] scale= new float[]{
			GM.unit/7,GM.unit,GM.unit,GM.unit,GM.unit 
		};
		// Per-type offsets from the spawn point, so type must be 0 to 4.
		Vector3[] pivotPoint = new Vector3[]{
			new Vector3(-GM.unit/2,-GM.unit/4,0),new Vector3(GM.unit/2,-GM.unit,0),Vector3.zero,Vector3.zero,Vector3.zero
		};
		Type = type;
		Scale = new Vector3(scale[type],scale[type],1);
		position = pos + pivotPoint[type] + new Vector3(0,0,ObjectDeep.enemyDeep + 0.1f);
		listSprite = Resources.LoadAll<Sprite> ("Enemy/EnemyWeapon/" + ResourcePath.listEnemyWeapon[Type]);
		weapon.AddComponent<SpriteRenderer> ().sprite = listSprite[0];
		weapon.transform.localScale = Scale;
		weapon.transform.position = position;
		rootPosition = position;
	}
	public Vector3 Position{
		set{
			position = value;
			weapon.transform.position = position;
		}
		get{
			return position;
		}
	}

	public Vector3 WeaponSize{
		get{
			return weapon.GetComponent<SpriteRenderer>().bounds.size;
		}
	}

	public void Destroy(){
		isDie = true;
		Object.Destroy(weapon);
		weapon = null;
		if(effect != null){
			effect.Destroy();
		}
		effect = null;
	}

	/// <summary>
	/// Type 0 is out of range after moving GM.width/3 left of its start and type 1 after GM.width/5
	/// right of it. Other types never are.
	/// </summary>
	public bool isMaximumDistance(){
		if(Type == 0){
			if(rootPosition.x - Position.x > GM.width/3){
				return true;
			}
		}
		if(Type == 1){
			if(Position.x - rootPosition.x > GM.width/5){
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Delay in milliseconds before a type 1–3 weapon booms, counted from when it is set.
	/// </summary>
	public int setTime{
		set{
			onTime = value;
			beginTime = (int)(Time.timeSinceLevelLoad*1000);
		}
	}

	public void Update(){
		if(isDie) return;
		if(Type == 0){
			Position = Position - new Vector3(GM.unit/6,0,0);
		}else{
			// The step is taken only if it keeps the weapon above the ground line, so the weapon
			// stops just short of it. Example: after four updates fallA is -0.2 and the step is
			// -0.2 * GM.unit/6.
			if(Position.y + (fallA - 0.05f)*GM.unit/6 > GM.map.mapObjPosY[1,3] + GM.map.tileSize/2 + WeaponSize.y/2 - GM.map.tileSize/8){
				fallA = fallA - 0.05f;
				Position = Position + new Vector3(0,fallA*GM.unit/6,0);
			}
		}

		if(renderTime == 0){
			renderTime = (int)(Time.timeSinceLevelLoad*1000);
		}
		int index = ((int)(Time.timeSinceLevelLoad*1000) - renderTime)/frame%listSprite.Length;
		weapon.GetComponent<SpriteRenderer>().sprite = listSprite[index];


		if(Type > 0 && Type<4 && (int)(Time.timeSinceLevelLoad*1000) - beginTime >= onTime && effect == null){
			isBooming = true;
		}
		int a = Pos.Collider(Position,WeaponSize*0.8f,GM.Player.Position,GM.Player.PlayerSize*0.8f);
		if(a == Pos.COLLIDE && !weaponHurt && Type < 1){
			weaponHurt = true;
			Event.PLAYER_HURT.isHanddle = true;
			Destroy();
			onTime = 0;
			beginTime = 0;
		}

		// A result below Pos.OUT re-arms contact damage.
		if(a < Pos.OUT){
			weaponHurt = false;
		}

		if(Position.x < -GM.width/2 + GM.unit){
			Destroy();
			isDie = true;
		}
		Boom();
		if(effect != null && effect.isLive){
			effect.Update();
		}
	}

	public void Boom(){
		if(!isBooming){
			return;
		}
		int a = Pos.Collider(Position,WeaponSize*0.8f,GM.Player.Position,GM.Player.PlayerSize*0.8f);
		if(a > Pos.OUT && !weaponHurt){
			weaponHurt = true;
			Event.PLAYER_HURT.isHanddle = true;
		}
		if(effect == null){
			effect = new Effect(2,Position,false);
		}
		
		Color color = weapon.GetComponent<SpriteRenderer>().color;
		// Alpha drops by 0.1 per call but stops before reaching zero.
		if(color.a - 0.1f > 0){
			color.a -= 0.1f;
		}
		weapon.GetComponent<SpriteRenderer>().color = color;

		if(effect != null && !effect.isLive){
			Destroy();
			onTime = 0;
			beginTime = 0;
			isBooming = false;
		}
	}
}
