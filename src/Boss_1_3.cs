/*
 * Runs a boss with two attacks on top of the shared state machine: the first casts the freezing
 * skill effect on the player, and the second fires an EnemyWeapon projectile from the boss. Each
 * Update refreshes the health bar and facing, applies weapon damage and runs one state by
 * priority. When idle, it draws among attack, rest, second attack and move. It then advances
 * projectiles, removing dead ones, and drives the skill effect through its freeze check and
 * follow-up effect. bossAttackTime and bossAttack2Time play the same attack sprites but are
 * separate timers.
 */
using UnityEngine;
using System.Collections;

public class Boss_1_3 : Boss
{
    public ArrayList listWeapon;
    public float bossMovePerStep;
    ProgressBar HpBar;
    Vector3 targetPos;
    /// <summary>
    /// The running cast, or null; Hit casts only when this is null.
    /// </summary>
    Effect skillEffect;
    /// <summary>
    /// Blocks a second freeze check from the follow-up effect; cleared together with skillEffect.
    /// </summary>
    bool Attack;
    public Boss_1_3(int id, Vector3 pos)
        : base(id, pos)
    {
        listWeapon = new ArrayList();

        boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        StandRender = 120;
        AttackRender = 180;
        DieRender = 80;
        HurtRender = 80;
        MoveRender = 80;

        bossDirection = BOSS_RIGHT;
        bossMovePerStep = GM.unit / 4;

        // The bar sits at the top edge of the sprite bounds and follows it on every Update.
        HpBar = new ProgressBar(0, (Position) + new Vector3(0, (Size.y / 2), 0), 100, -1);
        this.bosscurrentHP = 100;
    }
    public void Update(ArrayList listPlayerWeapon)
    {
        HpBar.Update(bosscurrentHP, (this.Position) + new Vector3(0, (Size.y / 2), 0));
        // Facing is recomputed on each call, so the boss turns even during either attack.
        if (GM.Player.Position.x - Position.x > 0)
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
            // Damage lands only while bossHurtTime is zero, so several overlapping weapons in one
            // call cost at most 10 HP.
            if (Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[i]).Position, ((Weapon)listPlayerWeapon[i]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                //Neu vu khi cung sat
                //Upadte chet
                if (((Weapon)listPlayerWeapon[i]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[i]).isDie = true;
                }

                if (((Weapon)listPlayerWeapon[i]).Type == 1 || ((Weapon)listPlayerWeapon[i]).Type == 0)
                {
                    //kiem tra xem boss co time hurt chua
                    if (bossHurtTime == 0)//chua hurt
                    {
                        Debug.Log("bosssHurt = 0 Hp-- " + bosscurrentHP);
                        // Until the hurt count runs out, further hits do no damage.
                        bossHurtTime = 3;
                        // Clamped at zero: a hit at 5 HP gives 0.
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
        // Priority is attack, second attack, hurt, rest, move. Both attack timers are set only
        // from the idle draw, one per draw, so at most one of them is running.
        if (bossAttackTime > 0)//Boss dang tan cong
        {
            Hit();
        }
        else if (bossAttack2Time > 0)
        {
            Hit2Skill();
        }
        else if (bossHurtTime != 0)
        {//Boss dang bi thuong
            Hurt();
        }
        else if (bossRestTime > 0)
        {//Boss dang nghi
            Rest();
        }
        else if (bossMoveStep != 0)
        {//Boss dang di chuyen
            Move();
        }
        else
        {
            bool check = false;
            // Loops until a choice sticks; with the player within two units a move draw fails and
            // another number is drawn.
            while (!check)
            {
                // Values 0 to 34: 6 cast, 14 rest, 5 projectile attack and 10 move.
                int a = UnityEngine.Random.Range(0, 35);
                if (a <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    check = !check;
                }
                else if (a < 20)
                {
                    // 3 or 4 stand loops, as the upper bound is excluded.
                    bossRestTime = UnityEngine.Random.Range(3, 5);
                    check = !check;
                }
                else if (a < 25)
                {
                    // Start of the second attack in milliseconds; Hit2Skill counts its frames from
                    // this.
                    bossAttack2Time = (int)(Time.timeSinceLevelLoad * 1000);
                    check = !check;
                }
                else
                {
                    if (GM.Player.Position.x - Position.x > 0)
                    {
                        if (GM.Player.Position.x - Position.x > GM.unit * 2)
                        {
                            // The walk is random between a tenth of a unit and the gap less two
                            // units, so it stops short of the player.
                            bossMoveStep = UnityEngine.Random.Range(GM.unit / 10, GM.Player.Position.x - Position.x - GM.unit * 2);
                            check = !check;
                        }
                    }
                    else
                    {
                        if (Position.x - GM.Player.Position.x > GM.unit * 2)
                        {
                            // A negative step walks left; Move reads the sign as the direction.
                            bossMoveStep = (-1) * UnityEngine.Random.Range(GM.unit / 10, Position.x - GM.Player.Position.x - GM.unit * 2);
                            check = !check;
                        }
                    }
                    // The walk start in milliseconds; for example, 2.7 s gives 2700.
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);
                }
            }
        }
        // Live projectiles are updated; dead ones are taken out of the list.
        for (int i = 0; i < listWeapon.Count; i++)
        {
            if (listWeapon[i] != null)
                if (!((EnemyWeapon)listWeapon[i]).isDie)
                {
                    ((EnemyWeapon)listWeapon[i]).Update();
                }
                else
                {
                    // The i-- keeps the loop on the element that shifts into slot i; without it
                    // that element would be skipped this call.
                    listWeapon.RemoveAt(i--);
                }
        }
        // Runs after the state logic on every call, so a cast keeps going while the boss rests,
        // moves, is hurt or fires.
        if (skillEffect != null && skillEffect.isLive)
        {
            skillEffect.Update();
            // Clearing both fields lets the next cast start.
            if (!skillEffect.isLive)
            {
                skillEffect = null;
                Attack = false;
                return;
            }
            // Runs once, on the update where the effect shows its last sprite.
            if (skillEffect.timeIndex == skillEffect.numberSprite - 1 && !Attack)
            {
                Attack = true;
                Vector3 pos = skillEffect.Position;
                Debug.Log("Collide " + Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, pos, skillEffect.Size));
                // Any result above Pos.OUT counts as a hit here, not only Pos.COLLIDE as in the
                // damage check.
                if (Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, pos, skillEffect.Size) > Pos.OUT)
                {
                    GM.Player.Freeze(2000, true);
                }
                skillEffect.Destroy();
                // Replaced at the same spot by a five-unit effect. Attack stays true, so the new
                // effect is only updated until it reports not live and is cleared.
                skillEffect = new Effect(0, pos, true);
                skillEffect.Scale = new Vector3(GM.unit * 5, GM.unit * 5, 1);
                skillEffect.DestroyAfter(2000);
            }
        }
    }
    void Hit()
    {
        if (bossAttackTime > 0)
        {
            // The name check below reads the frame shown before this update; a stand frame is then
            // set from absolute time, and the attack frame overwrites it.
            string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
            boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender) % (listStandSprite.Length)];
            int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender) % (listAttackSprite.Length);
            if (index == listAttackSprite.Length - 3)
            {
                // Requiring skillEffect to be null keeps one cast at a time: if the previous cast
                // is still running at this frame, the attack casts nothing.
                if (System.String.Compare(shown, listAttackSprite[index].name) != 0 && skillEffect == null)
                {
                    // Placed where the player stands at cast time; the later check uses the
                    // player's position at that moment, so moving away can avoid the freeze.
                    this.skillEffect = new Effect(1, new Vector3(GM.Player.Position.x, GM.Player.Position.y, ObjectDeep.playerDeep), true);
                }
            }
            boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
            // Reaching the last frame clears the timer and ends the cast attack.
            if (index >= (listAttackSprite.Length - 1))
            {
                bossAttackTime = 0;
            }
        }
    }
    /// <summary>
    /// Same frame timing as Hit, counted from bossAttack2Time, so both attacks play the same attack
    /// sprites.
    /// </summary>
    void Hit2Skill()
    {
        if (bossAttack2Time > 0)
        {
            // Read before the stand frame is written below, so the name check sees the previous
            // update's frame.
            string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
            boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender) % (listStandSprite.Length)];
            int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttack2Time) / AttackRender) % (listAttackSprite.Length);
            // A projectile is fired from the boss position on the first update that reaches the
            // third-from-last attack frame.
            if (index == listAttackSprite.Length - 3)
            {
                if (System.String.Compare(shown, listAttackSprite[index].name) != 0)
                {
                    this.listWeapon.Add(new EnemyWeapon("eWeapon", 0, this.Position));
                }
            }
            boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
            if (index >= (listAttackSprite.Length - 1))
            {
                // Clearing the timer lets the next idle draw pick a new action.
                bossAttack2Time = 0;
            }
        }
    }
    void Rest()
    {
        // Each first arrival at stand frame 3 takes one off the rest count; fewer than four stand
        // frames would keep the count from falling.
        int index = (int)((Time.timeSinceLevelLoad * 1000 - bossRestTime) / StandRender) % (listStandSprite.Length);
        if (index == 3)
        {
            if (System.String.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
            {
                this.bossRestTime--;
            }
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];
    }
    void Move()
    {
        if (bossMoveStep > 0)
        {
            // A 1-unit walk at 0.25 per step moves three times, covering 0.75 units, and the 0.25
            // left is dropped.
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
        else if (bossMoveStep < 0)
        {
            if (-bossMoveStep > bossMovePerStep)
            {
                bossMoveStep += bossMovePerStep;
                Position -= new Vector3(bossMovePerStep, 0, 0);
            }
            else
            {
                bossMoveStep = 0;
            }
        }
        // Walk frames count from bossMoveTime, which is set when the move was chosen.
        int index = ((int)(Time.timeSinceLevelLoad * 1000 - bossMoveTime) / MoveRender) % (listMoveSprite.Length);
        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[index];

    }
    void Hurt()
    {
        // Hurt reuses the stand frames; the count of 3 falls by one on each first arrival at frame
        // 2.
        int index = (int)((Time.timeSinceLevelLoad * 1000 - bossHurtTime) / StandRender) % (listStandSprite.Length);
        if (index == 2)//Hinh anh hurt thu 3
        {
            if (System.String.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
            {
                this.bossHurtTime--;
                Debug.Log("Hurt--" + bossHurtTime);
            }
        }

        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];
    }
}
