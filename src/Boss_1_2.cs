/*
 * Runs a boss with the same facing, damage, priority and random-choice logic as Boss_1_1, but its
 * attack casts a skill effect on the player instead of firing a projectile. Hit creates the effect
 * at the player's position at the third-from-last attack frame. Update then advances it on every
 * call. When its last sprite shows, Update checks the player's overlap, freezes the player on a
 * hit and swaps in a larger follow-up effect. skillEffect and the Attack flag together allow one
 * cast and one freeze check at a time.
 */
using UnityEngine;
using System.Collections;

public class Boss_1_2 : Boss
{
    public ArrayList listWeapon;
    public float bossMovePerStep;
    ProgressBar HpBar;
    Vector3 targetPos;
    /// <summary>
    /// The running cast, or null; Hit starts a cast only when this is null.
    /// </summary>
    Effect skillEffect;
    /// <summary>
    /// Set once the freeze check has run, so the follow-up effect never checks again; cleared when
    /// that effect ends.
    /// </summary>
    bool Attack;
    public Boss_1_2(int id, Vector3 pos)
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
        // Facing is recomputed on each call, so the boss turns even during an attack.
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
        // Priority is attack, hurt, rest, move; the idle draw runs only when all four are
        // inactive.
        if (bossAttackTime > 0)//Boss dang tan cong
        {
            Hit();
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
                // Values 0 to 24: 6 attack, 14 rest and 5 move.
                int a = UnityEngine.Random.Range(0, 25);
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
                else
                {
                    if (GM.Player.Position.x - Position.x > 0)
                    {
                        if (GM.Player.Position.x - Position.x > GM.unit * 2)
                        {
                            // The walk is random between a tenth of a unit and the gap less two
                            // units, so the boss stops short of the player.
                            bossMoveStep = UnityEngine.Random.Range(GM.unit / 10, GM.Player.Position.x - Position.x - GM.unit * 2);
                            check = !check;
                        }
                    }
                    else
                    {
                        if (Position.x - GM.Player.Position.x > GM.unit * 2)
                        {
                            bossMoveStep = (-1) * UnityEngine.Random.Range(GM.unit / 10, Position.x - GM.Player.Position.x - GM.unit * 2);
                            check = !check;
                        }
                    }
                    // The walk start in milliseconds.
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);
                }
            }
        }
        // Runs after the state logic on every call, so a cast keeps going while the boss rests,
        // moves or is hurt.
        if (skillEffect != null && skillEffect.isLive)
        {
            skillEffect.Update();
            // Clearing both fields lets the next attack cast again.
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
                // The first effect is replaced at the same spot by a five-unit one. Attack stays
                // true, so the new effect is only updated until it reports not live and is
                // cleared.
                skillEffect.Destroy();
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
            boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[ (int)(Time.timeSinceLevelLoad * 1000 / StandRender) % (listStandSprite.Length)];
            int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender) % (listAttackSprite.Length);
            if (index == listAttackSprite.Length - 3)
            {
                // Requiring skillEffect to be null keeps one cast at a time: if the previous cast
                // is still running at this frame, the attack casts nothing.
                if (System.String.Compare(shown, listAttackSprite[index].name) != 0&&skillEffect==null)
                {
                    // Placed where the player stands at cast time, at the player's depth. The
                    // overlap check later uses the player's position at that moment, so moving
                    // away can avoid the freeze.
                    this.skillEffect = new Effect(1, new Vector3(GM.Player.Position.x, GM.Player.Position.y, ObjectDeep.playerDeep), true);
                }
            }
            boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
            // Reaching the last frame clears the timer and ends the attack.
            if (index >= (listAttackSprite.Length - 1))
            {
                bossAttackTime = 0;
            }
        }
    }
    void Rest()
    {
        // Each first arrival at stand frame 3 takes one off the rest count.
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
            // Remainders not larger than a quarter unit are dropped rather than walked.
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
        // Walk frames advance every MoveRender ms from bossMoveTime.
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
