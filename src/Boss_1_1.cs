/*
 * Runs a boss as a per-frame state machine in Update(listPlayerWeapon). Each call refreshes the
 * health bar, turns the boss toward the player and applies damage from touching player weapons. It
 * then runs one of attack, hurt, rest or move by priority, and when none is active it draws a new
 * action at random. Attacks add EnemyWeapon projectiles to listWeapon, which Update then advances.
 * Each timer field doubles as a state flag: a nonzero value means that state is running.
 */
using UnityEngine;
using System.Collections;

public class Boss_1_1 : Boss
{
    public ArrayList listWeapon;
    /// <summary>
    /// Distance per update, a quarter unit; Move drops any remainder that is not larger than this.
    /// </summary>
    public float bossMovePerStep;
    ProgressBar HpBar;
    public Boss_1_1(int id, Vector3 pos)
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

        // The bar sits at the top edge of the sprite bounds and is moved there again on every
        // Update.
        HpBar = new ProgressBar(0, (Position) + new Vector3(0, (Size.y/2), 0), 100, -1);
        this.bosscurrentHP = 100;
    }
    public void Update(ArrayList listPlayerWeapon)
    {
        HpBar.Update(bosscurrentHP, (this.Position) + new Vector3(0, (Size.y / 2), 0));
        // Facing is recomputed on each call before the state logic, so the boss turns even during
        // an attack.
        if (GM.Player.Position.x - Position.x>0)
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
            // Every overlapping weapon is checked, but damage lands only while bossHurtTime is
            // zero, so several hits in one call cost at most 10 HP.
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
                        // The hurt count also works as a window in which further hits do no
                        // damage.
                        bossHurtTime = 3;
                        // HP is clamped at zero: a hit at 5 HP gives 0, not -5.
                        if (bosscurrentHP-10>0)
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
        // Priority is attack, hurt, rest, move, so a hit during an attack waits until the attack
        // ends before the hurt animation plays.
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
            // Retries until a choice sticks; a move draw fails when the player is within two
            // units, so in that case only attack or rest can end the loop.
            while (!check)
            {
                // Integer Range excludes 25, giving 0 to 24: 6 values attack, 14 rest and 5 move.
                int a = UnityEngine.Random.Range(0, 25);
                if (a <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    check = !check;
                }
                else if (a < 20)
                {
                    // The upper bound is excluded, so the rest lasts 3 or 4 stand loops.
                    bossRestTime = UnityEngine.Random.Range(3, 5);
                    check = !check;
                }
                else
                {
                    if (GM.Player.Position.x - Position.x > 0)
                    {
                        if (GM.Player.Position.x - Position.x > GM.unit*2)
                        {
                            // The walk distance is random between a tenth of a unit and the gap
                            // less two units, so the boss stops short of the player.
                            bossMoveStep = UnityEngine.Random.Range(GM.unit / 10, GM.Player.Position.x - Position.x - GM.unit * 2);
                            check = !check;
                        }
                    }
                    else
                    {
                        if (Position.x - GM.Player.Position.x > GM.unit*2)
                        {
                            // A negative step walks left; Move reads the sign as the direction.
                            bossMoveStep = (-1)*UnityEngine.Random.Range(GM.unit / 10, Position.x - GM.Player.Position.x - GM.unit * 2);
                            check = !check;
                        }
                    }
                    // The walk start in milliseconds (for example, 2.7 s gives 2700).
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);
                }
            }
        }
        // Weapons marked dead stay in the list and are skipped.
        for (int i = 0; i < listWeapon.Count; i++)
        {
            if (listWeapon[i] != null)
                if (!((EnemyWeapon)listWeapon[i]).isDie)
                {
                    ((EnemyWeapon)listWeapon[i]).Update();
                }
        }
    }
    void Hit()
    {
        if (bossAttackTime > 0)
        {
            // With AttackRender 180, 900 ms after the start gives frame 5, wrapped by the list
            // length.
            int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender) % (listAttackSprite.Length);
            // A projectile is spawned at the third-from-last attack frame. The name check limits
            // this to the first update that reaches it, while the shown sprite is another frame.
            if (index == listAttackSprite.Length - 3)
            {
                if (System.String.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listAttackSprite[index].name) != 0)
                {
                    this.listWeapon.Add(new EnemyWeapon("eWeapon", 0, this.Position));
                }
            }
            boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
            // Clearing the timer ends the attack, so the next Update can pick a new action.
            if (index >= (listAttackSprite.Length - 1))
            {
                bossAttackTime = 0;
            }
        }
    }
    void Rest()
    {
        // bossRestTime is a small count here, so the frame follows level time. Each first arrival
        // at frame 3 takes one off the count, and the count can only fall if there are at least
        // four stand frames.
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
        // Hurt is shown with stand frames; bossHurtTime starts at 3 and falls by one on each first
        // arrival at frame 2.
        int index = (int)((Time.timeSinceLevelLoad * 1000 - bossHurtTime) / StandRender) % (listStandSprite.Length);
        if (index == 2)//Hinh anh hurt thu 3
        {
            if (System.String.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
            {
                bossHurtTime--;
            }
        }

        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];
    }
}
