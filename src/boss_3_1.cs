/*
 * Runs a boss that stands and shoots. Each call to Update refreshes the health bar, faces the
 * player and applies damage from colliding player weapons, then runs one behaviour by priority
 * (attack, hurt, rest, walk) or rolls a new one. Attack and walk store their start in milliseconds
 * since level load; rest and hurt hold counters that drop on chosen frames. Hit fires one type 0
 * EnemyWeapon per attack into listWeapon, and Update advances the bullets still alive.
 */
using System.Collections;
using UnityEngine;

public class Boss_3_1 : Boss
{
    /// <summary>
    /// Bullets fired by this boss; dead ones remain in the list.
    /// </summary>
    public ArrayList listWeapon;
    public float bossMovePerStep;
    ProgressBar HpBar;

    public Boss_3_1(int id,Vector3 pos):base(id,pos)
    {
        listWeapon = new ArrayList();
        boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        // Frame lengths in milliseconds.
        StandRender = 120;
        AttackRender = 180;
        DieRender = 80;
        HurtRender = 80;
        MoveRender = 80;
        bossDirection = BOSS_RIGHT;
        // A quarter unit per walk step.
        bossMovePerStep = GM.unit / 4;
        HpBar = new ProgressBar(0, Position + new Vector3(0, Size.y / 2, 0), 100, -1);
        bosscurrentHP = 100;
    }
    public void Update(ArrayList listPlayerWeapon)
    {
        HpBar.Update(bosscurrentHP, Position + new Vector3(0, Size.y / 2, 0));
        // Faces the player on every call.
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
            if (Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[i]).Position, ((Weapon)listPlayerWeapon[i]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                // Type 0 weapons are spent on contact; type 1 weapons persist.
                if (((Weapon)listPlayerWeapon[i]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[i]).isDie = true;

                }
                if (((Weapon)listPlayerWeapon[i]).Type == 0 || ((Weapon)listPlayerWeapon[i]).Type == 1)
                {
                    // Hits are ignored while a hurt runs, so one update costs at most 10 HP.
                    if (bossHurtTime == 0)
                    {
                        Debug.Log("bosssHurt = 0 Hp-- " + bosscurrentHP);
                        bossHurtTime = 3;
                        // HP stops at 0.
                        if (bosscurrentHP - 10 > 0)
                        {
                            bosscurrentHP = bosscurrentHP - 10;
                        }
                        else
                        {
                            bosscurrentHP = 0;
                        }
                    }

                }
            }
        }
        // An attack in progress delays the hurt frames but not the HP loss.
        if (bossAttackTime > 0)
        {
            Hit();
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
            bool isOut = false;
            while (!isOut)
            {
                // 0 to 5 attacks, 6 to 19 rests, 20 to 24 tries a walk, out of 25.
                int r = Random.Range(0, 25);
                if (r <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    isOut = true;
                }
                else if (r < 20)
                {
                    // 3 or 4 stand cycles.
                    bossRestTime = Random.Range(3, 5);
                    isOut = true;
                }
                else
                {
                    // A walk needs more than two units of distance and stops at least that far
                    // away. A closer player makes the loop roll again.
                    if (GM.Player.Position.x - Position.x > 0)
                    {
                        if (GM.Player.Position.x - Position.x > GM.unit * 2)
                        {
                            bossMoveStep = Random.Range(GM.unit / 10, GM.Player.Position.x - Position.x - GM.unit * 2);
                            isOut = true;
                        }
                    }
                    else
                    {
                        if (Position.x - GM.Player.Position.x > GM.unit * 2)
                        {
                            bossMoveStep = -Random.Range(GM.unit / 10, Position.x - GM.Player.Position.x - GM.unit * 2);
                            isOut = true;
                        }
                    }
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);
                }
            }
        }
        // UPDATE BULLET
        for (int i = 0; i < listWeapon.Count; i++)
        {
            if (listWeapon[i] != null)
            {
                // Dead bullets are skipped.
                if (!((EnemyWeapon)listWeapon[i]).isDie) { ((EnemyWeapon)listWeapon[i]).Update(); }
            }
        }
    }
    void Hit()
    {
        if (bossAttackTime <= 0) { return; }
        // Elapsed attack time divided by 180 ms gives the frame: 550 ms in is frame 3.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender) % listAttackSprite.Length;
        // The shown sprite still holds last update's frame, so the bullet spawns once, when the
        // third-from-last frame first appears.
        if (index == listAttackSprite.Length - 3 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listAttackSprite[index].name) != 0)
        {
            listWeapon.Add(new EnemyWeapon("eWeapon", 0, Position));
        }
        boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
        // Stops after the last frame: (Length - 1) * 180 ms.
        if (index >= listAttackSprite.Length - 1)
        {
            bossAttackTime = 0;
        }

    }
    void Rest()
    {
        // The count drops on the first update that shows stand frame 3.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossRestTime) / StandRender) % listStandSprite.Length;
        if (index == 3 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossRestTime--;
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];
    }
    void Move()
    {
        // The walk moves in quarter-unit steps. Any remainder of one step or less is dropped and
        // ends the walk.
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
        // Frames count from the walk's start time.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossMoveTime) / MoveRender) % listMoveSprite.Length;
        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[index];

    }
    void Hurt()
    {
        // A hit sets the count to 3; it drops when stand frame 2 first shows.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossHurtTime) / StandRender) % listStandSprite.Length;
        if (index == 2 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossHurtTime--;
            Debug.Log("Hurt--" + bossHurtTime);
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];

    }

}
