/*
 * Runs one boss each time Update is called with the player's live weapons. It places the health
 * bar, faces the player and applies hits. It then runs at most one of attack, hurt, rest or walk,
 * or draws the next state at random. The attack places an area effect over the player. Update then
 * steps that effect and, on its last frame, freezes the player if inside and replaces it with a
 * larger follow-up effect. The fields bossAttackTime, bossHurtTime, bossRestTime and bossMoveStep,
 * in that order, decide which state owns the sprite.
 */
using UnityEngine;
using System.Collections;

public class Boss_4_2 : Boss
{

    public ArrayList listWeapon;
    public float bossMovePerStep;

    ProgressBar HpBar;
    Vector3 targetPos;
    Effect skillEffect = null;
    bool Attack;


    /// <summary>
    /// The Render values are frame lengths in milliseconds. Rotation 180 with BOSS_RIGHT matches
    /// the branch Update takes when the player is not to the right.
    /// </summary>
    public Boss_4_2(int id, Vector3 pos) : base(id, pos)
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
            // Only a strictly greater player x gives rotation 0 with BOSS_LEFT. Equal x keeps
            // rotation 180.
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
            // Only an exact Pos.COLLIDE counts. Type 0 weapons are marked dead, while type 1 deals
            // damage without being marked.
            if (Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[pwNum]).Position, ((Weapon)listPlayerWeapon[pwNum]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[pwNum]).isDie = true;
                }
                if (((Weapon)listPlayerWeapon[pwNum]).Type == 0 || ((Weapon)listPlayerWeapon[pwNum]).Type == 1)
                {
                    // Damage waits for a finished hurt cycle, so several weapons or a lingering
                    // contact deal 10 only once. HP never drops below 0.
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

        // An attack outranks Hurt. During an attack the hurt count does not fall, so the boss
        // stays undamageable until the attack and the hurt cycle both end.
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
                // in 25). A walk blocked by the two-unit check redraws, while attack and rest
                // always resolve.
                int random = Random.Range(0, 25);
                if (random <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    resolve = true;
                }
                else if (random < 20)
                {
                    // The rest value is a count of 3 or 4 cycles, not a time.
                    bossRestTime = Random.Range(3, 5);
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
                    // This is set on every walk draw, even a rejected one. The value only matters
                    // when the loop ends on a walk.
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);

                }
            }



        }





        // Update steps the effect spawned by Hit here, whatever state ran above.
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
                // and the skill is cleared, so the follow-up's last frame does not freeze the
                // player again.
                if (skillEffect.timeIndex == skillEffect.numberSprite - 1 && !Attack)
                {
                    Attack = true;
                    Vector3 targetPos = skillEffect.Position;
                    Debug.Log("Collide " + Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, targetPos, skillEffect.Size));
                    // A result above Pos.OUT counts, which is looser than the exact Pos.COLLIDE
                    // used for weapon hits.
                    if (Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, targetPos, skillEffect.Size) > Pos.OUT)
                    {
                        GM.Player.Freeze(2000, true);


                    }
                    skillEffect.Destroy();
                    // The follow-up effect sits where the first one was, five units across, and
                    // destroys itself after 2000. Its end clears the skill in the branch above.
                    skillEffect = new Effect(0, targetPos, true);
                    skillEffect.Scale = new Vector3(GM.unit * 5, GM.unit * 5, 1);
                    skillEffect.DestroyAfter(2000);

                }

            }
        }



    }



    /// <summary>
    /// The index is elapsed milliseconds divided by AttackRender, modulo the frame count. With 6
    /// frames and AttackRender 180, elapsed 540–719 ms gives index 3, which places the effect at
    /// the player's x and y. From 900 ms, index 5 ends the attack. The null check stops a second
    /// effect while one exists.
    /// </summary>
    void Hit()
    {
        if (bossAttackTime <= 0)
        {
            return;
        }
        // The name check below reads the frame shown before this update, so the effect spawns on
        // the first update on frame Length-3.
        string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
        // The attack frame set below replaces this stand frame before the method returns.
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender % listStandSprite.Length)];
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender % (listAttackSprite.Length);
        if (index == listAttackSprite.Length - 3 &&
            string.Compare(shown, listAttackSprite[index].name) != 0 && skillEffect == null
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
    /// The offset is the 1–4 cycle count rather than a time, so frames follow level time. Each
    /// first update on stand frame 3 removes one cycle, and the stand list needs at least four
    /// frames for a rest to end.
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
    /// A remainder of a step or less is zeroed without moving. With unit 1, a walk of 1.1 steps
    /// through 0.85, 0.6, 0.35 and 0.1, then stops after moving 1.0.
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
        // Walk frames are timed from bossMoveTime, the millisecond the walk was chosen.
        int index = ((int)(Time.timeSinceLevelLoad * 1000) - bossMoveTime) / MoveRender % (listMoveSprite.Length);

        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[index];



    }


    /// <summary>
    /// A hit sets 3, so the hurt state lasts three entries into stand frame 2. Only then can the
    /// boss take damage again.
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
