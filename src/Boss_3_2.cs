/*
 * Runs one boss each time Update is called with the player's live weapons. It moves the health
 * bar, turns the boss toward the player and applies hits. It then runs at most one of attack,
 * hurt, rest or walk, or picks the next one at random when all are idle. The attack places an area
 * effect over the player. Update then steps that effect, freezes the player if they are inside it
 * on its last frame, and swaps in a larger follow-up effect. The shared fields bossAttackTime,
 * bossHurtTime, bossRestTime and bossMoveStep decide, in that order, which state owns the sprite
 * in this update.
 */
using UnityEngine;
using System.Collections;

public class Boss_3_2 : Boss
{

    public ArrayList listWeapon;
    public float bossMovePerStep;

    ProgressBar HpBar;
    Vector3 targetPos;
    Effect skillEffect = null;
    bool Attack;


    /// <summary>
    /// The boss starts at rotation 180 with BOSS_RIGHT, which matches the else branch of the facing
    /// check in Update. The Render values are frame lengths in milliseconds, because each animation
    /// method divides elapsed milliseconds by them.
    /// </summary>
    public Boss_3_2(int id, Vector3 pos) : base(id, pos)
    {

        listWeapon = new ArrayList();
        boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        StandRender = 120;
        AttackRender = 180;
        DieRender = 80;
        HurtRender = 80;
        MoveRender = 80;

        bossDirection = BOSS_RIGHT;

        // Each Move call walks a quarter unit, so a walk of length L takes about 4L/unit updates.
        bossMovePerStep = GM.unit / 4;

        // The bar is placed half the boss height above Position, and Update moves it back to that
        // spot every time it runs.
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
            // Only a strictly greater player x gives rotation 0 with BOSS_LEFT. Equal x falls to
            // the else branch.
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
            // A hit needs an exact Pos.COLLIDE result. Type 0 weapons are also marked dead on
            // contact, while type 1 can damage without being marked.
            if (Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[pwNum]).Position, ((Weapon)listPlayerWeapon[pwNum]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[pwNum]).isDie = true;
                }
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0 || ((Weapon)listPlayerWeapon[pwNum]).Type == 1)
                {
                    // Damage waits for bossHurtTime to be zero. A weapon touching over several
                    // updates, or several weapons in one update, therefore deal 10 only once per
                    // hurt cycle. HP is clamped so it never drops below 0.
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

        // The order matters here. An attack in progress blocks Hurt, so bossHurtTime keeps its
        // value and the boss takes no further damage until both the attack and the hurt cycle have
        // finished.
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
                // The int overload excludes its maximum, so draws run 0 to 24. Draws 0–5 start an
                // attack (6 in 25), 6–19 a rest (14 in 25) and 20–24 a walk (5 in 25). Only a walk
                // can fail, when the player is within two units, and a failed walk just draws
                // again.
                int random = Random.Range(0, 25);
                if (random <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    resolve = true;
                }
                else if (random < 20)
                {
                    // The rest value is a cycle count of 3 or 4, not a time.
                    bossRestTime = Random.Range(3, 5);
                    resolve = true;
                }
                else
                {

                    if (GM.Player.Position.x - Position.x > 0)
                    {
                        if (GM.Player.Position.x - Position.x > GM.unit * 2)
                        {//不会走到玩家影子上的条件是距离必须大一个单位
                            // The walk length stops two units short of the player.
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





        // Update steps the effect created by Hit here, whichever state ran above.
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
                // This fires once per effect. Attack stays true until the follow-up effect dies
                // and the skill is cleared, so the follow-up reaching its own last frame does not
                // freeze the player again.
                if (skillEffect.timeIndex == skillEffect.numberSprite - 1 && !Attack)
                {
                    Attack = true;
                    Vector3 targetPos = skillEffect.Position;
                    Debug.Log("Collide " + Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, targetPos, skillEffect.Size));
                    // Any Collider result above Pos.OUT counts, which is a looser test than the ==
                    // Pos.COLLIDE used for weapon hits.
                    if (Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, targetPos, skillEffect.Size) > Pos.OUT)
                    {
                        GM.Player.Freeze(2000, true);


                    }
                    skillEffect.Destroy();
                    // The follow-up effect appears where the first one was, five units across, and
                    // destroys itself after 2000. Once it is no longer live, the branch above
                    // clears the skill.
                    skillEffect = new Effect(0, targetPos, true);
                    skillEffect.Scale = new Vector3(GM.unit * 5, GM.unit * 5, 1);
                    skillEffect.DestroyAfter(2000);

                }

            }
        }



    }



    /// <summary>
    /// The frame index is elapsed milliseconds divided by AttackRender, wrapped by the frame count.
    /// With 6 frames and AttackRender 180, elapsed 540–719 ms gives index 3 (Length-3), which
    /// spawns the effect at the player's x and y. From 900 ms, index 5 ends the attack. The name
    /// check passes only on the first update of a frame, and the null check blocks a second effect.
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
    /// Frames are offset by the 1–4 cycle count rather than a time, so they follow level time
    /// almost exactly. Each first update on stand frame 3 removes one cycle. The stand list needs
    /// at least four frames for a rest to end.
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
    /// A remainder no larger than one step is dropped rather than walked. With unit 1, a walk of
    /// 1.1 leaves 0.85, 0.6, 0.35 and 0.1, and then 0.1 is zeroed, so the boss moves 1.0.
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
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossMoveTime) / MoveRender % (listMoveSprite.Length);

        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[index];



    }


    /// <summary>
    /// This works like Rest, but on stand frame 2. A hit sets bossHurtTime to 3, so the hurt state
    /// lasts until frame 2 has been entered three times, and only then can the boss take damage
    /// again.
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
