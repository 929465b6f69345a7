/*
 * Drives one on-screen enemy sprite each frame. The main Update moves it left, applies damage from
 * slashes and light beams, and plays walk, attack, run, jump and death frames from shared static
 * sprite tables indexed by Type. Each frame is picked by dividing Time.timeSinceLevelLoad in
 * milliseconds by a per-state frame duration, so no frame counters are kept. A hit sets
 * timeBright, and for 150 ms afterwards the matching bright table is shown. The static sprite
 * lists must be filled before any enemy is built, and every enemy shares the two static audio
 * sources and the sound timer.
 */
using UnityEngine;
using System.Collections;

public class Enemy {
	/// <summary>
	/// Each entry is a Sprite[] for one enemy Type. Every Bri list is read with the same index as
	/// its normal list, so it needs at least as many frames.
	/// </summary>
	public static ArrayList listMoveSprite = null;
	public static ArrayList listMoveBriSprite = null;
	public static ArrayList listDieSprite = null;
	public static ArrayList listAttackSprite = null;
	public static ArrayList listAttackBriSprite = null;
	public static ArrayList listRunSprite = null;
	public static ArrayList listRunBriSprite = null;
	public static ArrayList listJumpSprite = null;
	public static ArrayList listJumpBriSprite = null;
	private GameObject enemy;
	public int Type;
	private Vector3 Scale;
	private Vector3 position;
    private Vector3 spriteSize;

	private ArrayList listWeapon = null;

	private bool die = false;
	/// <summary>
	/// Timestamps in milliseconds since level load: start of death, start of walking, start of the
	/// jump, and the next scheduled run for Types 4 and 5.
	/// </summary>
	private int enemyDieTime;
	private int enemyMoveTime;
	private int enemyJumpTime;
	private int enemyBornTime;

	public float enemyMoveVelocity;
	public float enemyDieRender;
	public float enemyMoveRender;
	public float enemyAttackRender;
	/// <summary>
	/// Hits left before death: a slash takes 1 or 3 and a light beam takes 5.
	/// </summary>
	public int EnemyTimeBeAttack;

	private int indexAttack,indexMove;
	private int typeMove;

    public int timeBeAttack = -1;
	/// <summary>
	/// Last hit time. Sprites come from the bright tables while now minus this is at most 150 ms.
	/// </summary>
	private int timeBright;

	/// <summary>
	/// Names of the last slash and the last light beam that hit, so each one damages this enemy
	/// only once. The slash name starts as the enemy's own name.
	/// </summary>
	private string nameSlashAttack = string.Empty;
	private string lightNameAttack = string.Empty;

	public static AudioSource auBG;
	public static GameObject auBGObj;
	public static AudioSource auDrag;
	public static GameObject auBGDragObj;

	/// <summary>
	/// typeSound picks which shared clip repeats. timeSound is the last play time and must be
	/// positive for either clip to play.
	/// </summary>
	public static int typeSound;
	public static int timeSound;
	public bool isSound = true;

	private bool isCoin = false;

	/// <summary>
	/// 1 means standing. A jump starts at 0.9 and Jump lowers it each frame, so any magnitude below
	/// 1 means mid-jump.
	/// </summary>
	public float isJump = 1f;

	/// <summary>
	/// 0 while walking. Otherwise it holds the start time of the run, from which run frames and the
	/// 3000 ms run limit are measured.
	/// </summary>
	public int runOn = 0;
	/// <summary>
	/// type must be 0 to 6 to index the speed and hit tables. For example, type 3 moves GM.unit/35
	/// per frame and survives 22 one-point hits. Types 4 and 5 get a first run 4000–6000 ms or
	/// 2000–3000 ms ahead, because the integer Random.Range excludes its upper bound.
	/// </summary>
	public Enemy(string name,int type,Vector3 scale,Vector3 pos){
		float[] enemyVelocity= new float[]{
			GM.unit/50,GM.unit/45,GM.unit/80,GM.unit/35,GM.unit/60,GM.unit/60,GM.unit/60
		};

		int[] hurtVelocity = new int[]{
			7,12,18,22,26,90,10
		};

		EnemyTimeBeAttack = hurtVelocity[type];
		enemyMoveVelocity = enemyVelocity[type];
		enemyDieRender = 160;
		enemyAttackRender = 160;
		enemyMoveRender = 160;

		if(type == 4){
			
			enemyMoveRender = 250;
		}
		enemy = new GameObject(name);

		nameSlashAttack = name;

		Type = type;
		Scale = scale * GM.currentLevelScale;
		position = pos + new Vector3(0,0,ObjectDeep.playerDeep);
		enemy.AddComponent<SpriteRenderer> ().sprite = ((Sprite[])listMoveSprite[Type])[0];
		enemy.transform.localScale = Scale;
		enemy.transform.position = position;
		if(Type < 7){
			enemy.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));
		}
		// Walk frames in the main Update are counted from this moment.
		enemyMoveTime =(int)(Time.timeSinceLevelLoad*1000);
		listWeapon = new ArrayList();

		if(Type == 4){
			enemyBornTime = Random.Range(40,61)*100  +(int)(Time.timeSinceLevelLoad*1000);
		}

		if(Type == 5){
			enemyBornTime = Random.Range(20,31)*100 +(int)(Time.timeSinceLevelLoad*1000);
		}

		// The first enemy created builds the two shared audio sources and starts the sound timer.
		// Later enemies reuse them.
		if (auBG == null) {
			auBGObj = new GameObject("auBG");
			auBG = auBGObj.AddComponent<AudioSource>();
			auBG.loop = false;
			auBG.volume = 0.6f;
			auBG.clip = (AudioClip)Resources.Load("Sound/zombie/zombie-1");
			timeSound = (int)(Time.timeSinceLevelLoad*1000);
			auBGDragObj = new GameObject("auDrag");
			auDrag = auBGDragObj.AddComponent<AudioSource>();
			auDrag.loop = false;
			auDrag.volume = 0.6f;
			auDrag.clip = (AudioClip)Resources.Load("Sound/zombie/zombie-23");
		}
	}

	public Vector3 RootPosition{
		set{
			position = value;
		}
		get{
			return position;
		}
	}
	public Vector3 Position{
		set{
			enemy.transform.position = value;
		}
		get{
			return enemy.transform.position;
		}
	}

	public bool isLive{
		get{
			return enemy != null;
		}
	}

	public Vector3 EnemySize{
		get{
			return enemy.GetComponent<SpriteRenderer>().bounds.size;
		}
	}
	public bool isDie{
		get{
			return die;
		}
		set{
			die = value;
			enemyDieTime = (die) ? (int)(Time.timeSinceLevelLoad*1000) : 0;
			if(value){
				// The shift happens once, when death is set: the sprite drops by the die sprite's
				// height times Scale.x divided by 10.
				Position = Position - new Vector3(0,((Sprite[])listDieSprite[Type])[0].bounds.size.y*Scale.x/10,0);
			}
		}
	}

	/// <summary>
	/// Zeroing blue gives an untinted sprite a yellow tint.
	/// </summary>
	public void bePotion(){
		Color color = enemy.GetComponent<SpriteRenderer>().color;
		color.b = 0;
		enemy.GetComponent<SpriteRenderer>().color = color;
	}
	/// <summary>
	/// Converts hue 0.5 to RGB: md = -1, mg = 1 and mb = 1 clamp to (0,1,1), and the factors of 1
	/// leave that unchanged, so the sprite becomes opaque cyan.
	/// </summary>
	public void redMode(){
		Color color = enemy.GetComponent<SpriteRenderer>().color;
		float h = 0.5f;
		float md = Mathf.Abs(h * 6 - 3) - 1;
		float mg = 2 - Mathf.Abs(h * 6 - 2);
		float mb = 2 - Mathf.Abs(h * 6 - 4);
		Vector3 n = new Vector3(Mathf.Clamp01(md), Mathf.Clamp01(mg), Mathf.Clamp01(mb));
		Vector3 r = ((n - Vector3.one) * 1f + Vector3.one) * 1f;
		enemy.GetComponent<SpriteRenderer>().color = new Color(r.x,r.y,r.z,1);
	}
    /// <summary>
    /// A smaller enemyMoveRender shortens each walk frame, so the animation speeds up along with
    /// the movement.
    /// </summary>
    public void increaseVelocity(float vec,int moveRender){
		enemyMoveVelocity = enemyMoveVelocity + vec;
		enemyMoveRender = enemyMoveRender - moveRender;
	}
	/// <summary>
	/// A reduced update that checks slash hits and shows walk (type 0) or death (type 2) frames
	/// without moving the enemy. It always returns 1. Walk frames here count from level load, not
	/// from enemyMoveTime.
	/// </summary>
	public int Update(int type,Sparkle slash = null){
		// The name check makes one slash count once, however many frames it overlaps.
		if(slash != null && !slash.isDie && !isDie && string.Compare(slash.Name,nameSlashAttack) != 0){
			int a = Pos.Collider(slash.Position,slash.Size*0.8f,Position,EnemySize*0.8f);
			if(a == Pos.COLLIDE){
				beAttack();
				EnemyTimeBeAttack -= 1;
				if(EnemyTimeBeAttack <= 0){
					isDie = true;
				}
				GM.debugText.text = "name " + slash.Name;
				nameSlashAttack = slash.Name;
			}
		}
		if(type == 0){
			indexMove = (int)((int)(Time.timeSinceLevelLoad*1000)/enemyMoveRender)%((Sprite[])listMoveSprite[Type]).Length;
			if((int)(Time.timeSinceLevelLoad*1000) - timeBright <= 150){
				enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listMoveBriSprite[Type])[indexMove];
			}else{
				enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listMoveSprite[Type])[indexMove];
			}
		}
		if(type == 2){
			int indexItem = (int)(((int)(Time.timeSinceLevelLoad*1000) - enemyDieTime)/enemyDieRender)%((Sprite[])listDieSprite[Type]).Length;
			enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listDieSprite[Type])[indexItem];
		}
		return 1;
	}
	/// <summary>
	/// The full per-frame update. It returns 1 while attacking a defence and 0 otherwise. Steps run
	/// in this order: sound, jump, hits, defence contact, death, freeze, run, walk.
	/// </summary>
	public int Update(Defence[] listDefence,Sparkle slash,LightBeam light){
		if(!isLive){
			return 0;
		}
		// timeSound is static, so whichever enemy updates first after 1500 ms (900 ms for the drag
		// clip) replays the clip. It plays once per interval for the whole group.
		if(timeSound > 0 && (int)(Time.timeSinceLevelLoad*1000) - timeSound > 1500 && typeSound == 0){
			timeSound = (int)(Time.timeSinceLevelLoad*1000);
			if(isSound){
				auBG.Play();
			}
		}

		if(timeSound > 0 && (int)(Time.timeSinceLevelLoad*1000) - timeSound > 900 && typeSound == 1){
			timeSound = (int)(Time.timeSinceLevelLoad*1000);
			if(isSound){
				auDrag.Play();
			}
		}
		Jump();
        // Type 4 switches to running once the time since it was created exceeds enemyBornTime.
        if (Type == 4 && (int)(Time.timeSinceLevelLoad * 1000) - enemyMoveTime > enemyBornTime)
        {
            runOn = 1;
        }

        // While jumping, hits, attacks and walking are skipped, and Jump alone moves the sprite.
        if (Mathf.Abs(isJump) < 1)
        {
            return 0;
        }

		if(slash != null && !slash.isDie && !isDie && string.Compare(slash.Name,nameSlashAttack) != 0){
			int a = Pos.Collider(slash.Position,slash.Size*0.8f,Position,EnemySize*0.8f);
			if(a == Pos.COLLIDE){
                beAttack();
                // A Type 1 slash takes one point and a Type 2 slash takes three. Other slash types
                // only make the enemy flash.
                if (slash.Type == 1)
                {
                    EnemyTimeBeAttack -= 1;
                }
                if (slash.Type == 2)
                {
                    
                    EnemyTimeBeAttack -= 3;
                }
				

				if(EnemyTimeBeAttack <= 0){
					isDie = true;
				}
				nameSlashAttack = slash.Name;
			}
		}

        // Light beams keep their own last name, so a slash and a beam can both land.
        if (light != null && !light.isDie && !isDie && string.Compare(light.Name, lightNameAttack) != 0)
        {
            int a = Pos.LightCollider(light.Position, light.Size, Position, EnemySize);
            if (a == Pos.COLLIDE)
            {
                beAttack();
                EnemyTimeBeAttack -= 5   ;
                if (EnemyTimeBeAttack <= 0)
                {
                    isDie = true;
                }
                lightNameAttack = light.Name;
            }
        }
		int defended = 0;



		if(!isDie && listDefence != null){
			for(int i = 0;i < listDefence.Length;i++){
				// Under time freeze no defence is checked, so the enemy neither attacks nor stops.
				if(listDefence[i] != null && listDefence[i].isLive && !Event.STAGE_TIME_FREEZE.isHanddle){
					int a = Pos.Collider(listDefence[i].Position,listDefence[i].Size*0.85f,Position,EnemySize*0.85f);
					if(a == Pos.COLLIDE){
						
						// Type 3 tests points above, below, right and left of the defence, each
						// size.y/1.5 away. It starts a jump only if none of them lies inside
						// another live defence and this defence sits lower than the enemy.
						if(Type == 3){
							Vector3 b = new Vector3(listDefence[i].Position.x,listDefence[i].Position.y+ listDefence[i].Size.y/1.5f,0);
							Vector3 c = new Vector3(listDefence[i].Position.x,listDefence[i].Position.y - listDefence[i].Size.y/1.5f,0);
							Vector3 d = new Vector3(listDefence[i].Position.x+listDefence[i].Size.y/1.5f,listDefence[i].Position.y,0);
							Vector3 e = new Vector3(listDefence[i].Position.x-listDefence[i].Size.y/1.5f,listDefence[i].Position.y,0);
							bool isBlocked = false;
							for(int m = 0;m < listDefence.Length; m++){
								if(listDefence[m] != null && listDefence[m].isLive && i != m){
									if(Pos.Contains(listDefence[m].Position,listDefence[m].Size,b) 
									   || Pos.Contains(listDefence[m].Position,listDefence[m].Size,c) 
									   || Pos.Contains(listDefence[m].Position,listDefence[m].Size,d) 
									   || Pos.Contains(listDefence[m].Position,listDefence[m].Size,e)){
										isBlocked = true;
									}
								}
							}
							if(!isBlocked){
								if(listDefence[i].Position.y < Position.y){
                                  
                                        isJump = 0.9f;
                                        enemyJumpTime = (int)(Time.timeSinceLevelLoad * 1000);
									
								}
							}
						}
						defended = 1;
						// isAttak is true only on the frame where the attack index changes, so the
						// damage below lands once per cycle. Example: with 4 frames at 160 ms, the
						// defence loses a point each time the index turns to 3, every 640 ms.
						bool isAttak = (((int)(Time.timeSinceLevelLoad*1000)/(int)enemyAttackRender)%((Sprite[])listAttackSprite[Type]).Length != indexAttack) ? true:false;
						indexAttack = ((int)(Time.timeSinceLevelLoad*1000)/(int)enemyAttackRender)%((Sprite[])listAttackSprite[Type]).Length;
						if((int)(Time.timeSinceLevelLoad*1000) - timeBright <= 150){
							enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listAttackBriSprite[Type])[indexAttack];
						}else{
							enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listAttackSprite[Type])[indexAttack];
						}
						if(((int)(Time.timeSinceLevelLoad*1000)/(int)enemyAttackRender)%((Sprite[])listAttackSprite[Type]).Length == ((Sprite[])listAttackSprite[Type]).Length - 1 && isAttak){
							listDefence[i].defenceScore --;
							typeMove = 1;
							 // A Type 2 enemy on map level 1 starts running once it empties a type
							 // 1 defence.
							 if(listDefence[i].type == 1 && GM.MapLevel == 1 && listDefence[i].defenceScore == 0 && Type == 2){
								runOn = (int)(Time.timeSinceLevelLoad * 1000);						
								
							}
                        }

						// Only the first colliding defence is handled, and returning here also
						// skips movement.
						return defended;
					}

				}
			}
		}

        if(isDie){
			// Example: with 6 die frames at 160 ms, one coin appears when frame 2 shows (320 ms)
			// and the enemy is removed once 800 ms pass.
			int indexItem = (int)(((int)(Time.timeSinceLevelLoad*1000) - enemyDieTime)/enemyDieRender)%((Sprite[])listDieSprite[Type]).Length;
			enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listDieSprite[Type])[indexItem];
			if(!isCoin && indexItem >= 2){
				Coin c = new Coin(ResourcePath.coinGold1,Position+new Vector3(GM.unit,-EnemySize.y/3,0),
				                  new Vector3(GM.unit*0.7f,GM.unit*0.7f,1),2);
				isCoin = true;
			}
			if((int)(((int)(Time.timeSinceLevelLoad*1000) - enemyDieTime)/enemyDieRender) >= ((Sprite[])listDieSprite[Type]).Length-1){
				Destroy();
			}
			return 0;
		}

        // Pressing T starts the bright flash without doing damage.
        if(Input.GetKeyDown(KeyCode.T)){
			timeBright = (int)(Time.timeSinceLevelLoad*1000);
		}

		// Under time freeze the enemy neither animates nor moves. The current frame is only
		// swapped for its bright counterpart, found by matching sprite names.
		if(Event.STAGE_TIME_FREEZE.isHanddle){
            if (runOn > 0)
            {
                if ((int)(Time.timeSinceLevelLoad * 1000) - timeBright <= 150)
                {
                    for (int i = 0; i < ((Sprite[])listRunSprite[Type]).Length; i++)
                    {
                        if (((Sprite[])listRunSprite[Type])[i].name.Equals(enemy.GetComponent<SpriteRenderer>().sprite.name))
                        {
                            enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listRunBriSprite[Type])[i];
                        }
                    }
                }
            }
            else
            {
                if ((int)(Time.timeSinceLevelLoad * 1000) - timeBright <= 150)
                {
                    for (int i = 0; i < ((Sprite[])listMoveSprite[Type]).Length; i++)
                    {
                        if (((Sprite[])listMoveSprite[Type])[i].name.Equals(enemy.GetComponent<SpriteRenderer>().sprite.name))
                        {
                            enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listMoveBriSprite[Type])[i];
                        }
                    }
                }
            }
			return defended;
		}
		if(runOn > 0){
			// Types below 4 loop over run frames 3 onward. With 8 frames at 160 ms, 500 ms gives 3
			// % 5 + 3 = 6. Types 4 and up use every frame.
			int ix = (int)(((int)(Time.timeSinceLevelLoad*1000) - runOn)/enemyMoveRender)%(((Sprite[])listRunSprite[Type]).Length - 3) + 3;
			if(Type >= 4){
				ix = (int)(((int)(Time.timeSinceLevelLoad*1000) - runOn)/enemyMoveRender)%((Sprite[])listRunSprite[Type]).Length;
			}
			Sprite currentSprite = enemy.GetComponent<SpriteRenderer>().sprite;

			if((int)(Time.timeSinceLevelLoad*1000) - timeBright <= 150){
				enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listRunBriSprite[Type])[ix];
			}else{
				enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listRunSprite[Type])[ix];
			}
			if(Type == 2){
				Position = Position - new Vector3(enemyMoveVelocity*2.5f,0,0);
			}
                    // Comparing with the sprite shown before this frame makes the egg, and the
                    // bubble below, spawn once, when frame 2 first appears.
                    if (Type == 4 && ix == 2 && enemy.GetComponent<SpriteRenderer>().sprite.name.CompareTo(currentSprite.name) != 0)
                    {
                        GM.map.listEgg.Add(new Egg(3, Position));
                    }
            
                    if (Type == 5 && ix == 2 && enemy.GetComponent<SpriteRenderer>().sprite.name.CompareTo(currentSprite.name) != 0)
                    {
                        listWeapon.Add(new Bubble(0, Position, this));
                    }
			// Type 5 ends its run at frame 4 and schedules the next run 1000–2000 ms later.
			if(Type == 5 && ix == 4 && enemy.GetComponent<SpriteRenderer>().sprite.name.CompareTo(currentSprite.name) != 0){
				runOn = 0;
				enemyBornTime = Random.Range(10,21)*100  +(int)(Time.timeSinceLevelLoad*1000);
			}
			// A run lasting over 3000 ms ends, and the next one is scheduled 4000–6000 ms later.
			if((int)(Time.timeSinceLevelLoad * 1000) - runOn > 3000){
				runOn = 0;
				enemyBornTime = Random.Range(40,61)*100  +(int)(Time.timeSinceLevelLoad*1000);
			}

			return defended;
		}

		if(Type >= 4 && (int)(Time.timeSinceLevelLoad * 1000) > enemyBornTime){
			runOn = (int)(Time.timeSinceLevelLoad*1000);
		}

		if(Type == 5){
			// Bubbles update only while their owner walks. Dead ones are removed back to front so
			// that RemoveAt never shifts entries not yet visited.
			foreach(Bubble s in listWeapon){
				if(s != null && s.isLive){
					s.Update();
				}
			}
			if(listWeapon.Count > 0){
				for(int h = listWeapon.Count - 1;h >= 0;h --){
					if(listWeapon[h] != null && !((Bubble)listWeapon[h]).isLive){
						listWeapon.RemoveAt(h);
					}
				}
			}
		}
		// Walk frames count from enemyMoveTime, so each enemy starts at frame 0.
		indexMove = (int)(((int)(Time.timeSinceLevelLoad*1000) - enemyMoveTime)/enemyMoveRender)%((Sprite[])listMoveSprite[Type]).Length;
		if((int)(Time.timeSinceLevelLoad*1000) - timeBright <= 150){
			enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listMoveBriSprite[Type])[indexMove];
		}else{
			if(enemy == null){
				Debug.Log(nameSlashAttack + " "+Type + "null " + position.x);
			}
			enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listMoveSprite[Type])[indexMove];
		}
		typeMove = 0;

		Position = Position - new Vector3(enemyMoveVelocity,0,0);
		// Passing -GM.width/1.5 removes the enemy and loses the stage, except on levels that are
		// multiples of 4.
		if(Position.x <= -GM.width/1.5f){
			Destroy();
			if(GM.currentLevel % 4 != 0){
				Event.STAGE_LOSE.isHanddle = true;
			}
		}
		return defended;
	}

    #region Jump
	/// <summary>
	/// Each call raises the enemy by GM.unit/6 times isJump, shifts it GM.unit/16 left and lowers
	/// isJump by 0.03. From 0.9 it rises for about 30 calls and falls for about 30. Once isJump
	/// drops below -0.9 it resets to 1 and y snaps back to the stored root height. Frames always
	/// come from the Type 3 jump table.
	/// </summary>
	private void Jump(){
		if(Mathf.Abs(isJump) == 1)
			return;
        if(isJump <= 1){
            
			Position = Position + new Vector3(0,GM.unit/6,0)*isJump + new Vector3(-GM.unit/16,0,0);
			int indexItem = (int)(((int)(Time.timeSinceLevelLoad*1000) - enemyJumpTime)/120)%((Sprite[])listJumpSprite[3]).Length;
			enemy.GetComponent<SpriteRenderer>().sprite = ((Sprite[])listJumpSprite[3])[indexItem];
				if(isJump < -0.9f){
					isJump = 1; 
					Position = new Vector3(Position.x,position.y,Position.z);
					
				}else{
					isJump-=0.03f;
				}
            
		}
	}

    #endregion

    public void beAttack(){
		timeBright = (int)(Time.timeSinceLevelLoad*1000);
	}
	    
	/// <summary>
	/// Removing the sprite turns isLive false. The enemy count drops unless in tutorial mode or the
	/// enemy is still queued in listAddEnemy. A Type 5 enemy also destroys its live bubbles.
	/// </summary>
	public void Destroy(bool isTut = false){
		Object.Destroy(enemy);
		enemy = null;

		if(!isTut && !GM.map.listAddEnemy.Contains(this)){ 
			GM.numberEnemy--;
		}

		if(Type == 5){
			for(int i = listWeapon.Count -1; i>=0; i--){
				if(((Bubble)listWeapon[i]).isLive){
					((Bubble)listWeapon[i]).Destroy();
					listWeapon[i] = null;
					listWeapon.RemoveAt(i);
				}else{
					listWeapon.RemoveAt(i);
				}
			}
		}

	}
}
