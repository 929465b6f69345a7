/*
 * Runs a boss with two attacks and a freezing area. Each call to Update refreshes the health bar,
 * faces the player and takes damage, then runs one behaviour by priority (main attack, second
 * attack, hurt, rest, walk) or rolls a new one. Hit sprays several typed bullets and, when no area
 * is live, casts skillEffect at the player. Update advances that effect: on its last frame it
 * freezes the player if inside, then replaces it with a larger effect lasting 2000. The Attack
 * flag limits the freeze check to once per chain. Hit2Skill fires a single type 0 bullet.
 */
using System.Collections;
using UnityEngine;

public class Boss_2_3 : Boss
{
    public ArrayList listWeapon;
    public float bossMovePerStep;
    ProgressBar HpBar;
    Vector3 targetPos;
    /// <summary>
    /// The live area: the cast effect from Hit, then its replacement. It is null when none is live,
    /// which lets Hit cast again.
    /// </summary>
    Effect skillEffect;
    /// <summary>
    /// True once the freeze check has run for the current chain; reset when the effect dies.
    /// </summary>
    bool Attack;

    public Boss_2_3(int id,Vector3 pos):base(id,pos)
    {
        listWeapon = new ArrayList();
        boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        // Both attacks share AttackRender and the attack frames.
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
        // The sprite is turned to face the player before any behaviour runs.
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
                // Type 0 weapons are used up on contact and type 1 pass through; both deal damage.
                if (((Weapon)listPlayerWeapon[i]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[i]).isDie = true;

                }
                if (((Weapon)listPlayerWeapon[i]).Type == 0 || ((Weapon)listPlayerWeapon[i]).Type == 1)
                {
                    // While bossHurtTime is above 0 the boss is immune, and one update costs at
                    // most 10 HP.
                    if (bossHurtTime == 0)
                    {
                        Debug.Log("bosssHurt = 0 Hp-- " + bosscurrentHP);
                        bossHurtTime = 3;
                        // Clamped at 0 HP.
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
        // The second attack sits below the main attack and above hurt, so the hurt frames wait for
        // both attacks.
        if (bossAttackTime > 0)
        {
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
            bool isOut = false;
            while (!isOut)
            {
                // Rolls 0 to 29: 0 to 10 (11 in 30) main attack, 11 to 19 (9) rest, 20 to 24 (5)
                // second attack, 25 to 29 (5) walk attempt.
                int r = Random.Range(0, 30);
                if (r <= 10)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    isOut = true;
                }
                else if (r < 20)
                {
                    // Rest lasts 3 or 4 stand cycles.
                    bossRestTime = Random.Range(3, 5);
                    isOut = true;
                }
                else if (r < 25)
                {
                    bossAttack2Time = (int)(Time.timeSinceLevelLoad * 1000);
                    isOut = true;
                }
                else
                {
                    // Walks only when the player is over two units away; otherwise the loop rolls
                    // again.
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
                if (!((EnemyWeapon)listWeapon[i]).isDie) { ((EnemyWeapon)listWeapon[i]).Update(); }

            }
            // Bullets that are dead after this update are taken out of the list.
            if (((EnemyWeapon)listWeapon[i]).isDie)
            {
                listWeapon.RemoveAt(i);
            }
        }
        // Only a live effect is advanced; once it stops being live, the effect is cleared and
        // Attack is reset.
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

                // The area lands on the cast effect's last frame. Attack keeps the replacement
                // from triggering the check again.
                if (skillEffect.timeIndex == skillEffect.numberSprite - 1 && Attack == false)
                {
                    Attack = true;
                    Vector3 newPos = skillEffect.Position;
                    Debug.Log("Collide "+Pos.Collider(GM.Player.Position,GM.Player.PlayerSizeFix,skillEffect.Position,skillEffect.Size));
                    // The test uses PlayerSizeFix and any overlap above OUT, not only full
                    // COLLIDE.
                    if (Pos.Collider(GM.Player.Position, GM.Player.PlayerSizeFix, newPos, skillEffect.Size) > Pos.OUT)
                    {
                        GM.Player.Freeze(2000,true);
                    }

                    // Swaps the cast for effect 0 at the same spot, scaled to five units and set
                    // to end after 2000. When it dies, the branch above clears skillEffect and
                    // Attack.
                    skillEffect.Destroy();
                    skillEffect = new Effect(0, newPos, true);
                    skillEffect.Scale = new Vector3(GM.unit * 5, GM.unit * 5, 1);
                    skillEffect.DestroyAfter(2000);
                }
            }

        }
    }
    void Hit()
    {
        if (bossAttackTime <= 0) { return; }
        // With AttackRender 180, 720 ms after the start gives frame 4.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender) % listAttackSprite.Length;
        // Between 2 and 5 bullets of random type 1 to 3 are fired, and the freezing area is cast at
        // the player unless one is still live, when the third-from-last frame first shows;
        // Random.Range with ints excludes the upper bound.
        if (index == listAttackSprite.Length - 3 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listAttackSprite[index].name) != 0)
        {
            int r = Random.Range(2, 6);
            Debug.Log("NUMBER : " + r);
            for (int i = 0; i < r; i++)
            {
                int type = Random.Range(1, 4);
                EnemyWeapon newBullet = new EnemyWeapon("eWeapon", type, Position);
                newBullet.setTime = 3000;
                listWeapon.Add(newBullet);
            }
            if (skillEffect == null)
            {
                // The area is placed where the player stands at cast time, at playerDeep depth, so
                // the player can move out before it lands.
                skillEffect = new Effect(1, new Vector3(GM.Player.Position.x, GM.Player.Position.y, ObjectDeep.playerDeep), true);
            }
        }
        boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
        // The main attack ends on its last frame.
        if (index >= listAttackSprite.Length - 1)
        {
            bossAttackTime = 0;
        }

    }
    void Hit2Skill()
    {
        if (bossAttack2Time <= 0) { return; }
        // The name check reads the frame shown before this update, not the stand sprite set here,
        // so the spawn happens once per pass.
        string shown = boss.GetComponent<SpriteRenderer>().sprite.name;
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[(int)(Time.timeSinceLevelLoad * 1000 / StandRender) % listStandSprite.Length];
        // Timed from bossAttack2Time, with the same frame rules as Hit.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttack2Time) / AttackRender) % listAttackSprite.Length;
        if (index == listAttackSprite.Length - 3 && string.Compare(shown, listAttackSprite[index].name) != 0)
        {
            listWeapon.Add(new EnemyWeapon("eWeapon", 0, Position));
        }
        boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
        if (index >= listAttackSprite.Length - 1)
        {
            // Clearing the start time returns control to the priority chain in Update.
            bossAttack2Time = 0;
        }

    }
    void Rest()
    {
        // The count drops when stand frame 3 first shows.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossRestTime) / StandRender) % listStandSprite.Length;
        if (index == 3 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossRestTime--;
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];
    }
    void Move()
    {
        // Each update walks a quarter unit. A remainder no larger than one step ends the walk
        // without moving.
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
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossMoveTime) / MoveRender) % listMoveSprite.Length;
        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[index];

    }
    void Hurt()
    {
        // Set to 3 by a hit, the count drops each time stand frame 2 first appears.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossHurtTime) / StandRender) % listStandSprite.Length;
        if (index == 2 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossHurtTime--;
            Debug.Log("Hurt--" + bossHurtTime);
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];

    }

}
