/*
 * Runs one boss that each frame turns toward the player, loses HP to overlapping player weapons,
 * and then plays exactly one behaviour chosen by priority: first attack, second attack, hurt,
 * rest, move, otherwise a random new pick. The behaviours share timer fields from Boss. An attack
 * field holds its start time in milliseconds and is cleared after the last attack frame, which
 * lets the next lower state run. Effects and projectiles spawned by the attacks are advanced at
 * the end of Update.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Timers;
public class Boss_4_3 : Boss {
	public ArrayList listWeapon;
	public float bossMovePerStep;
	ProgressBar HpBar;
    Vector3 targetPos;
    Effect skillEffect;
    bool Attack = false;
    /// <summary>
    /// Frame durations are milliseconds per sprite, since the animation methods divide elapsed
    /// milliseconds by them. The HP bar sits half the sprite height above the centre and is moved
    /// back there in every Update.
    /// </summary>
    public Boss_4_3(int id,Vector3 pos):base(id,pos) {
		listWeapon = new ArrayList();
		boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
		StandRender = 120;
		AttackRender = 180;
		DieRender = 80;
		HurtRender = 80;
		MoveRender = 80;
        bossDirection = BOSS_RIGHT;
		bossMovePerStep = GM.unit / 4;
		HpBar = new ProgressBar (0, Position + new Vector3(0,Size.y/2,0), 100f, -1);

		bosscurrentHP = 100f;
	}
    public void Update(ArrayList listPlayerWeapon)
    {
        HpBar.Update(bosscurrentHP, Position+ new Vector3(0, Size.y / 2, 0));
        // A player exactly level with the boss falls to the else branch and gets the 180 degree
        // rotation.
        if ((GM.Player.Position.x - Position.x )> 0)
        {
            boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            bossDirection = BOSS_LEFT;
        }
        else
        {
            boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            bossDirection = BOSS_RIGHT;
        }

        for (int i = 0; i < listPlayerWeapon.Count; i++)
        {
            // An overlapping type 0 weapon is always consumed, but types 0 and 1 only cost HP
            // while bossHurtTime is zero, so hits during the hurt animation do no damage; HP 15
            // drops to 5, and HP 10 goes to 0 because 10-10 is not above zero.
            if(Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[i]).Position, ((Weapon)listPlayerWeapon[i]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                if (((Weapon)listPlayerWeapon[i]).Type == 0)
                    ((Weapon)listPlayerWeapon[i]).isDie = true;
                if (((Weapon)listPlayerWeapon[i]).Type == 0 || ((Weapon)listPlayerWeapon[i]).Type == 1)
                {
                    if (bossHurtTime == 0)
                    {
                        Debug.Log("bosssHurt = 0 Hp-- " + bosscurrentHP);
                        bossHurtTime = 3; // lan boss bi dinh
                        if (bosscurrentHP-10> 0) //HP giam di 10
                            bosscurrentHP -= 10;
                        else bosscurrentHP = 0;
                    }
                }
            }
        }
        // A hit during an attack sets bossHurtTime, but the attack keeps priority, so Hurt plays
        // only after the attack ends.
        if (bossAttackTime > 0)
        {
            // bossAttackTime :ddijem bawts ddaauf tieen danh
            Hit();
        }
        else if (bossAttack2Time > 0)
        {
            Hit2Skill();
        }
        else if (bossHurtTime != 0)
        {
            Hurt();
        }
        else if (bossRestTime > 0)
        {

            Rest();
        }
        else if (bossMoveStep != 0)
        {
            Move();
        }
        else
        {
            bool Generate = false;
            while (!Generate)
            {
                // The int Range excludes 35, so 0 to 5 (6 of 35) attacks, 6 to 19 (14) rests for 3
                // or 4 counts, 20 to 24 (5) uses the second attack, and 25 to 34 (10) moves; a
                // move draw with the player within two units sets nothing, so the loop draws
                // again.
                int randomlevel = UnityEngine.Random.Range(0, 35);

                if (randomlevel <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    Generate = true;
                }
                else if (randomlevel < 20)
                {
                    bossRestTime = UnityEngine.Random.Range(3, 5);
                    Generate = true;
                }
                else if (randomlevel < 25)
                {
                    bossAttack2Time = (int)(Time.timeSinceLevelLoad * 1000);
                    Generate = true;
                }
                else
                {
                    if((GM.Player.Position.x - Position.x) > 0)
                    {
                        if ((GM.Player.Position.x - Position.x) > GM.unit * 2)
                        {
                            // The distance stops 2 units short of the player. A 3-unit gap
                            // gives 0.1 to 1 unit.
                            bossMoveStep = UnityEngine.Random.Range((GM.unit / 10), (GM.Player.Position.x - Position.x - GM.unit * 2));
                            Generate = true;
                        }
                    }
                    else
                        if ((Position.x - GM.Player.Position.x ) > GM.unit * 2)
                        {
                            bossMoveStep = -(UnityEngine.Random.Range((GM.unit / 10), (Position.x - GM.Player.Position.x - GM.unit * 2)));
                            Generate = true;
                        }
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);
                }


            }

        }
        // Projectiles marked isDie stay in the list and are only skipped.
        for (int i = 0; i < listWeapon.Count; i++)
        {
            if (listWeapon[i] != null && !((EnemyWeapon)listWeapon[i]).isDie)
            {
                ((EnemyWeapon)listWeapon[i]).Update();
            }
        }
        if (skillEffect != null && skillEffect.isLive)
        {
            skillEffect.Update();
            if (!skillEffect.isLive)
            {
                skillEffect = null;
                Attack = false;
            }
            else
            {
                // Attack lets this block run once per effect: at the last sprite it tests overlap
                // with the player, freezes them for 2000 on any result above Pos.OUT, then swaps
                // in a type 0 effect scaled to five units and destroyed after 2000. Attack stays
                // true through the replacement so it cannot freeze again, and resets when
                // skillEffect dies.
                if (skillEffect.timeIndex == skillEffect.numberSprite - 1 && !Attack)
                {
                    Attack = true;
                    Vector3 pos = skillEffect.Position;
                    Debug.Log("Collide " + Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, pos, skillEffect.Size));
                    if (Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, pos, skillEffect.Size) > Pos.OUT)
                    {
                        GM.Player.Freeze( 2000,true);
                    }
                    skillEffect.Destroy();
                    skillEffect = new Effect(0, pos, true);
                    skillEffect.Scale = new Vector3(GM.unit*5,GM.unit * 5, 1);
                    skillEffect.DestroyAfter(2000);
                }
            }
        }
    }
    /// <summary>
    /// The sprite index is the number of milliseconds since bossAttackTime, divided by AttackRender
    /// and wrapped by the sprite count; with 6 sprites, index 3 comes 540 ms in. Comparing against
    /// the name shown before this frame spawns the effect only on the frame that enters that index,
    /// and only when no skill effect is alive.
    /// </summary>
    void Hit()
    {
        if(bossAttackTime > 0)
        {   
            string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
            boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender) % listStandSprite.Length];
            int spriteIndex = ((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender % listAttackSprite.Length;
            if (spriteIndex == listAttackSprite.Length - 3)         // khi phat dan
            {
                if(String.Compare(shown, listAttackSprite[spriteIndex].name) != 0)
                    if(skillEffect == null)
                    skillEffect = new Effect(1, new Vector3(GM.Player.Position.x, GM.Player.Position.y, ObjectDeep.playerDeep),true);
            }
            boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[spriteIndex];
            if (spriteIndex >= listAttackSprite.Length - 1)
                bossAttackTime = 0;
        }
        
    }

    /// <summary>
    /// Same timing as Hit, but the firing frame adds one EnemyWeapon at the boss position to
    /// listWeapon.
    /// </summary>
    void Hit2Skill()
    {
        if (bossAttack2Time > 0)
        {
            string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
            boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender) % listStandSprite.Length];
            int spriteIndex = ((int)(Time.timeSinceLevelLoad * 1000) - bossAttack2Time) / AttackRender % listAttackSprite.Length;
            if (spriteIndex == listAttackSprite.Length - 3)         // khi phat dan
            {
                if (String.Compare(shown, listAttackSprite[spriteIndex].name) != 0)
                    listWeapon.Add(new EnemyWeapon("eWeapon", 0, Position));
            }
            boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[spriteIndex];
            if (spriteIndex >= listAttackSprite.Length - 1)
                bossAttack2Time = 0;
        }

    }
    /// <summary>
    /// bossRestTime counts passes here: it drops by one each time the stand animation enters frame
    /// 3, so a rest ends after 3 or 4 passes.
    /// </summary>
    void Rest()
    {

        int spriteIndex = ((int)(Time.timeSinceLevelLoad * 1000) - bossRestTime) / StandRender % listStandSprite.Length;
        if (spriteIndex == 3)
        {
            if(String.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[spriteIndex].name) != 0)
                bossRestTime--;
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[spriteIndex];
    }
    /// <summary>
    /// Moves a quarter unit per call in the sign of bossMoveStep, and a remainder no bigger than
    /// one step is dropped without moving; with unit 1 and a step of 0.6, it moves 0.25 twice and
    /// then clears 0.1, travelling 0.5.
    /// </summary>
    void Move()
    {


        if (bossMoveStep > 0)
        {
            if (bossMoveStep > bossMovePerStep)
            {
                bossMoveStep -= bossMovePerStep;
                Position += new Vector3(bossMovePerStep, 0, 0);
            }
            else
            {
                bossMoveStep = 0;
            }
        }
        else
        {
            if (-(bossMoveStep) > bossMovePerStep)
            {
                bossMoveStep += (bossMovePerStep);
                Position -= new Vector3(bossMovePerStep, 0, 0);
            }
            else
            {
                bossMoveStep = 0;
            }
        }
        int spriteIndex = ((int)(Time.timeSinceLevelLoad * 1000) - bossMoveTime) / MoveRender % listMoveSprite.Length;
        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[spriteIndex];
    }
    /// <summary>
    /// Each entry into stand frame 2 lowers bossHurtTime by one, so the 3 set on a hit lasts three
    /// passes.
    /// </summary>
    void Hurt()
    {
        int spriteIndex = ((int)(Time.timeSinceLevelLoad * 1000) - bossHurtTime) / StandRender % listStandSprite.Length;
        if (spriteIndex == 2)
        {
            if (String.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[spriteIndex].name) != 0)
            {
                bossHurtTime--;
                Debug.Log("Hurt--" + bossHurtTime);
            }
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[spriteIndex];
    }
}
