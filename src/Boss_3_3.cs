/*
 * Runs one boss each time Update is called with the player's live weapons. It moves the health
 * bar, faces the player and applies hits. It then runs at most one of two attacks, hurt, rest or
 * walk, or draws the next state at random. The first attack places an area effect over the player,
 * which Update later resolves into a freeze and a larger follow-up effect. The second attack adds
 * a projectile to listWeapon, and Update steps those projectiles every call. The fields
 * bossAttackTime, bossAttack2Time, bossHurtTime, bossRestTime and bossMoveStep are checked in that
 * order, and the first nonzero one owns the sprite.
 */
using UnityEngine;
using System.Collections;

public class Boss_3_3 : Boss
{

    public ArrayList listWeapon;
    public float bossMovePerStep;

    ProgressBar HpBar;
    Vector3 targetPos;
    Effect skillEffect = null;
    bool Attack;


    /// <summary>
    /// The Render values are frame lengths in milliseconds. The starting rotation 180 with
    /// BOSS_RIGHT matches the else branch of the facing check in Update.
    /// </summary>
    public Boss_3_3(int id, Vector3 pos) : base(id, pos)
    {

        listWeapon = new ArrayList();
        boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        StandRender = 120;
        AttackRender = 180;
        DieRender = 80;
        HurtRender = 80;
        MoveRender = 80;

        bossDirection = BOSS_RIGHT;

        // A walk advances a quarter unit per Move call.
        bossMovePerStep = GM.unit / 4;

        // Update keeps the bar half the boss height above Position every time it runs.
        HpBar = new ProgressBar(0, Position + new Vector3(0.0f, Size.y / 2, 0.0f), 100f);
        bosscurrentHP = 100f;
    }

    public void Update(ArrayList listPlayerWeapon)
    {


        //for bloodBar
        HpBar.Update(bosscurrentHP, Position + new Vector3(0.0f, Size.y / 2, 0.0f));



        //for directional change
        if (GM.Player.Position.x - Position.x > 0.0f)
        {
            // Only a strictly greater player x turns the boss to rotation 0 with BOSS_LEFT.
            boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            bossDirection = BOSS_LEFT;
        }
        else
        {
            boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            bossDirection = BOSS_RIGHT;
        }


        //for check player weapon hit
        for (int pwNum = 0; pwNum < listPlayerWeapon.Count; pwNum++)
        {
            // Type 0 weapons are marked dead on an exact Pos.COLLIDE contact. Types 0 and 1 both
            // deal damage.
            if (Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[pwNum]).Position, ((Weapon)listPlayerWeapon[pwNum]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[pwNum]).isDie = true;
                }
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0 || ((Weapon)listPlayerWeapon[pwNum]).Type == 1)
                {
                    // While bossHurtTime is nonzero, no hit deals damage. This means at most 10
                    // per hurt cycle, however many weapons overlap. HP is clamped at 0.
                    if (bossHurtTime == 0)
                    {
                        Debug.Log("bosssHurt = 0 Hp--" + " " + bosscurrentHP);
                        bossHurtTime = 3;
                        if (bosscurrentHP - 10 > 0)
                        {
                            bosscurrentHP -= 10;
                        }
                        else
                        {
                            bosscurrentHP = 0;
                        }
                    }
                }
            }
        }

        // Both attacks come before Hurt, so a hit taken mid-attack does not count down until the
        // attack ends, and the boss stays undamageable for that whole time.
        if (bossAttackTime > 0)
        {
            Hit();

        }
        else if (bossAttack2Time > 0)
        {
            Hit2Skill();

        }

        else if (bossHurtTime != 0) //bosshurt
        {
            Hurt();
        }
        else if (bossRestTime > 0)
        {
            Rest();
        }
        else if (bossMoveStep != 0f)
        {
            Move();
        }
        else
        {
            bool resolve = false;
            while (!resolve)
            {
                // Draws run 0 to 34, because the int maximum is excluded. Draws 0–5 start the area
                // attack (6 in 35), 6–19 a rest (14 in 35), 20–24 the projectile attack (5 in 35)
                // and 25–34 a walk (10 in 35). A walk blocked by the two-unit distance check
                // redraws.
                int random = Random.Range(0, 35);
                if (random <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    resolve = true;
                }
                else if (random < 20)
                {
                    // This is a count of 3 or 4 rest cycles, not a time.
                    bossRestTime = Random.Range(3, 5);
                    resolve = true;
                }
                else if (random < 25)
                {
                    // Stores the start of the projectile attack in milliseconds since level load.
                    bossAttack2Time = (int)(Time.timeSinceLevelLoad * 1000);
                    resolve = true;
                }
                else
                {

                    if (GM.Player.Position.x - Position.x > 0)
                    {
                        if (GM.Player.Position.x - Position.x > GM.unit * 2)
                        {//不会走到玩家影子上的条件是距离必须大一个单位
                            bossMoveStep = Random.Range(GM.unit / 10, GM.Player.Position.x - Position.x - GM.unit * 2);
                            resolve = true;
                        }
                    }
                    else
                    {
                        if (Position.x - GM.Player.Position.x > GM.unit * 2)
                        {
                            bossMoveStep = -Random.Range(GM.unit / 10, Position.x - GM.Player.Position.x - GM.unit * 2);
                            resolve = true;
                        }
                    }
                    // The walk animation origin, in milliseconds.
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);

                }
            }



        }


        // Dead or null entries stay in the list and are skipped. Live projectiles advance once per
        // Update, whatever state the boss is in.
        for (int i = 0; i < listWeapon.Count; i++)
        {
            if (listWeapon[i] != null && !((EnemyWeapon)listWeapon[i]).isDie)
            {
                ((EnemyWeapon)listWeapon[i]).Update();
            }
        }


        // Update steps the area effect from Hit here, independent of the state logic above.
        if (skillEffect != null && skillEffect.isLive)
        {
            skillEffect.Update();
            if (!skillEffect.isLive)
            {
                skillEffect = null;
                Attack = false;
                return;
            }
            else
            {
                // This runs once per effect. Attack stays true until the follow-up effect dies, so
                // the follow-up's own last frame cannot freeze the player again.
                if (skillEffect.timeIndex == skillEffect.numberSprite - 1 && !Attack)
                {
                    Attack = true;
                    Vector3 targetPos = skillEffect.Position;
                    Debug.Log("Collide " + Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, targetPos, skillEffect.Size));
                    // Any result above Pos.OUT counts as inside, which is a looser test than the
                    // exact Pos.COLLIDE used for weapon hits.
                    if (Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, targetPos, skillEffect.Size) > Pos.OUT)
                    {
                        GM.Player.Freeze(2000, true);


                    }
                    skillEffect.Destroy();
                    // The follow-up effect is five units across at the first effect's spot and
                    // destroys itself after 2000. When it stops being live, the branch above
                    // clears the skill and resets Attack.
                    skillEffect = new Effect(0, targetPos, true);
                    skillEffect.Scale = new Vector3(GM.unit * 5, GM.unit * 5, 1);
                    skillEffect.DestroyAfter(2000);

                }

            }
        }



    }



    /// <summary>
    /// The frame index is elapsed milliseconds divided by AttackRender, modulo the frame count.
    /// With 6 frames and AttackRender 180, elapsed 540–719 ms is index 3 (Length-3), which places
    /// the effect at the player's current x and y. From 900 ms, the last frame ends the attack. The
    /// name check limits spawning to the first update of that frame, and the null check prevents a
    /// second effect.
    /// </summary>
    void Hit()
    {
        if (bossAttackTime <= 0)
        {
            return;
        }
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender %
            (listAttackSprite.Length);
        if (index == listAttackSprite.Length - 3 &&
            string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listAttackSprite[index].name) != 0 && skillEffect == null
            )
        {

            skillEffect = new Effect(1, new Vector3(GM.Player.Position.x, GM.Player.Position.y, ObjectDeep.playerDeep), true);
        }


        boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
        if (index >= listAttackSprite.Length - 1)
        {
            bossAttackTime = 0;
        }

    }

    /// <summary>
    /// Frames are timed from bossAttack2Time, using the same AttackRender and attack sprites as
    /// Hit. This attack ends when the last attack frame is reached.
    /// </summary>
    void Hit2Skill()
    {
        if (bossAttack2Time <= 0)
        {
            return;
        }
        // The name comparison below reads the frame shown before this update, not the stand frame
        // set here.
        string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
        // This stand frame is replaced by the attack frame before the method returns.
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender % listStandSprite.Length)];
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossAttack2Time) / AttackRender % (listAttackSprite.Length);
        // This fires one projectile when frame Length-3 is first entered; the attack sprite set
        // below makes later updates on that frame fail the check.
        if (index == listAttackSprite.Length - 3 && string.Compare(shown, listAttackSprite[index].name) != 0)
        {

            // The projectile starts at the boss position. Update then steps it through listWeapon.
            listWeapon.Add(new EnemyWeapon("eWeapon", 0, Position));

        }


        boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
        if (index >= listAttackSprite.Length - 1)
        {
            bossAttack2Time = 0;
        }


    }

    /// <summary>
    /// The offset is the 1–4 cycle count rather than a time, so frames follow level time. Each
    /// first update on stand frame 3 costs one cycle, and a rest of 4 lasts four passes. The stand
    /// list needs at least four frames for a rest to end.
    /// </summary>
    void Rest()
    {
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossRestTime) / StandRender %
             (listStandSprite.Length);
        if (index == 3 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossRestTime -= 1;
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];




    }

    /// <summary>
    /// Each call moves one quarter-unit step toward the sign of bossMoveStep. A final remainder of
    /// a step or less is zeroed without moving. With unit 1, a walk of 0.6 moves 0.25 twice, then
    /// drops 0.1.
    /// </summary>
    void Move()
    {
        if (bossMoveStep > 0.0f)
        {
            if (bossMoveStep > bossMovePerStep)
            {
                bossMoveStep -= bossMovePerStep;
                Position += new Vector3(bossMovePerStep, 0f, 0f);
            }
            else
            {
                bossMoveStep = 0.0f;
            }

        }
        else
        {

            if (-bossMoveStep > bossMovePerStep)
            {
                bossMoveStep += bossMovePerStep;
                Position -= new Vector3(bossMovePerStep, 0f, 0f);
            }
            else
            {
                bossMoveStep = 0.0f;
            }


        }
        // The walk frames cycle from bossMoveTime, which is set when the walk is drawn.
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossMoveTime) / MoveRender % (listMoveSprite.Length);

        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[index];



    }


    /// <summary>
    /// This counts down on entering stand frame 2. A hit's value of 3 means three passes of that
    /// frame before the boss can take damage again.
    /// </summary>
    void Hurt()
    {
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossHurtTime) / StandRender %
            (listStandSprite.Length);
        if (index == 2 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossHurtTime -= 1;
            Debug.Log("Hurt--" + bossHurtTime);
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];
    }

}
