/*
 * Runs one boss each time Update is called with the player's live weapons. It keeps the health bar
 * above the boss, faces the player and applies hits. It then runs at most one of attack, hurt,
 * rest or walk, or draws the next state at random. Its attack adds a projectile to listWeapon, and
 * Update steps every live projectile each call. Priority follows bossAttackTime, bossHurtTime,
 * bossRestTime and then bossMoveStep, and the first nonzero one owns the sprite.
 */
using UnityEngine;
using System.Collections;

public class Boss_4_1 : Boss
{

    public ArrayList listWeapon;
    public float bossMovePerStep;

    ProgressBar HpBar;
    /// <summary>
    /// The Render values are frame lengths in milliseconds, which the animation methods divide
    /// elapsed time by. The rotation 180 with BOSS_RIGHT matches how Update faces a player at or
    /// left of the boss.
    /// </summary>
    public Boss_4_1(int id, Vector3 pos) : base(id, pos)
    {

        listWeapon = new ArrayList();
        boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        StandRender = 120;
        AttackRender = 180;
        DieRender = 80;
        HurtRender = 80;
        MoveRender = 80;

        bossDirection = BOSS_RIGHT;

        // Move walks a quarter unit per call.
        bossMovePerStep = GM.unit / 4;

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
            // Only a strictly greater player x gives rotation 0 with BOSS_LEFT.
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
            // An exact Pos.COLLIDE is needed. Type 0 weapons are marked dead, while type 1 damages
            // without being marked.
            if (Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[pwNum]).Position, ((Weapon)listPlayerWeapon[pwNum]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[pwNum]).isDie = true;
                }
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0 || ((Weapon)listPlayerWeapon[pwNum]).Type == 1)
                {
                    // Damage waits until bossHurtTime is zero, so overlapping weapons deal 10 only
                    // once per hurt cycle. HP is clamped at 0.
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

        // An attack outranks Hurt. A hit during an attack keeps its hurt count until the attack
        // ends, and the boss cannot be damaged meanwhile.
        if (bossAttackTime > 0)
        {
            Hit();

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
                // Draws run 0 to 24: 0–5 attack (6 in 25), 6–19 rest (14 in 25) and 20–24 walk (5
                // in 25). A walk is rejected when the player is close, and the loop then draws
                // again.
                int random = Random.Range(0, 25);
                if (random <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    resolve = true;
                }
                else if (random < 20)
                {
                    // The rest value is 3 or 4 cycles, since the int maximum is excluded.
                    bossRestTime = Random.Range(3, 5);
                    resolve = true;
                }
                else
                {

                    if (GM.Player.Position.x - Position.x > 0)
                    {
                        if (GM.Player.Position.x - Position.x > GM.unit * 2)
                        {//不会走到玩家影子上的条件是距离必须大一个单位
                            // A walk is only chosen when the player is more than two units away,
                            // and it stops two units short of the player.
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
                    // Move in this class does not read bossMoveTime.
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);

                }
            }



        }

        // Dead or null projectiles stay in the list but are skipped. Live ones advance once per
        // Update in every state.
        for (int i = 0; i < listWeapon.Count; i++)
        {
            if (listWeapon[i] != null && !((EnemyWeapon)listWeapon[i]).isDie)
            {
                ((EnemyWeapon)listWeapon[i]).Update();
            }
        }


    }



    /// <summary>
    /// The index is elapsed milliseconds divided by AttackRender, modulo the frame count. With 6
    /// frames and AttackRender 180, the projectile spawns at the boss position once elapsed time
    /// reaches 540 ms (index 3), and from 900 ms index 5 ends the attack.
    /// </summary>
    void Hit()
    {
        if (bossAttackTime <= 0)
        {
            return;
        }
        // The name comparison reads the frame shown before this update, so one projectile fires
        // three frames before the attack ends.
        string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
        // The attack frame set below replaces this stand frame before the method returns.
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender % listStandSprite.Length)];
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender % (listAttackSprite.Length);
        if (index == listAttackSprite.Length - 3 && string.Compare(shown, listAttackSprite[index].name) != 0)
        {

            listWeapon.Add(new EnemyWeapon("eWeapon", 0, Position));

        }


        boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
        if (index >= listAttackSprite.Length - 1)
        {
            bossAttackTime = 0;
        }

    }

    /// <summary>
    /// Frames are offset by the 1–4 cycle count rather than a time, so they follow level time. The
    /// stand list needs at least four frames for a rest to end.
    /// </summary>
    void Rest()
    {
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossRestTime) / StandRender %
             (listStandSprite.Length);
        // A rest cycle is counted on entry to frame 3, while the stand sprites are shown during
        // rest.
        if (index == 3 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossRestTime -= 1;
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];




    }

    /// <summary>
    /// A remainder of a step or less is zeroed without moving. With unit 1, a walk of 0.6 moves
    /// 0.25 twice, then drops 0.1. The sprite is left as the last state set it.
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

    }


    /// <summary>
    /// A hit sets 3, so the hurt state runs until stand frame 2 has been entered three times. Only
    /// then can damage land again.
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
