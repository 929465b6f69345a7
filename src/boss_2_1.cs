/*
 * Runs a boss that charges along the ground at the player. Each call to Update refreshes the
 * health bar, turns the sprite toward the player and applies damage from colliding player weapons.
 * It then runs one behaviour, chosen by priority (charge, hurt, rest, walk), or rolls a new one
 * when all are idle. The behaviours share timing fields from Boss: the charge and the walk keep a
 * start time in milliseconds since level load, while rest and hurt keep counters that run down to
 * zero. A charge reports contact through the PLAYER_HURT event, at most once every three seconds.
 */
using System.Collections;
using UnityEngine;

public class Boss_2_1 : Boss
{
    public ArrayList listWeapon;
    public float bossMovePerStep;
    ProgressBar HpBar;
    /// <summary>
    /// X of the player when a charge starts; the charge ends once the boss is within a tenth of a
    /// unit of it.
    /// </summary>
    float bossHitLenght;
    /// <summary>
    /// Signed distance moved per update during a charge: a third of a unit toward where the player
    /// stood at the start.
    /// </summary>
    float bossHitPerStep;
    /// <summary>
    /// Millisecond time of the last contact that raised PLAYER_HURT, or 0 when the next contact may
    /// report.
    /// </summary>
    int timeHitSuccess;

    public Boss_2_1(int id,Vector3 pos):base(id,pos)
    {
        listWeapon = new ArrayList();
        // Starts turned 180 degrees about Y, the same pose Update uses with BOSS_RIGHT.
        boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
        StandRender = 120;
        // Frame durations in milliseconds; each animation index is elapsed milliseconds divided by
        // one of these.
        AttackRender = 180;
        DieRender = 80;
        HurtRender = 80;
        MoveRender = 80;
        bossDirection = BOSS_RIGHT;
        bossMovePerStep = GM.unit / 4;
        // The bar sits half the boss height above its centre and is moved there again on every
        // Update.
        HpBar = new ProgressBar(0, Position + new Vector3(0, Size.y / 2, 0), 100, -1);
        bosscurrentHP = 100;
    }
    public void Update(ArrayList listPlayerWeapon)
    {
        HpBar.Update(bosscurrentHP, Position + new Vector3(0, Size.y / 2, 0));
        // Facing is reset toward the player on every call; Hit may turn the sprite to match its
        // charge direction later in the same update.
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
            // Only a full COLLIDE result counts as a weapon hit.
            if (Pos.Collider(Position, Size, ((Weapon)listPlayerWeapon[i]).Position, ((Weapon)listPlayerWeapon[i]).WeaponSize) == Pos.COLLIDE)
            {
                Debug.Log("DIE");
                // Type 0 weapons are used up on contact. Type 1 weapons pass through but still
                // deal damage, and other types do nothing.
                if (((Weapon)listPlayerWeapon[i]).Type == 0)
                {
                    ((Weapon)listPlayerWeapon[i]).isDie = true;

                }
                if (((Weapon)listPlayerWeapon[i]).Type == 0 || ((Weapon)listPlayerWeapon[i]).Type == 1)
                {
                    // Damage applies only while no hurt is running. The boss cannot be damaged
                    // until bossHurtTime counts back to 0, and several weapons touching in one
                    // update cost only 10 HP.
                    if (bossHurtTime == 0)
                    {
                        Debug.Log("bosssHurt = 0 Hp-- " + bosscurrentHP);
                        bossHurtTime = 3;
                        // Clamp at 0: from 100 HP it takes ten accepted hits, and at 10 HP the
                        // next hit sets 0 rather than going negative.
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
        // An active charge outranks hurt, so a hit during a charge costs HP at once, but the hurt
        // frames wait until the charge ends.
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
                // Integer Random.Range excludes 25. A roll of 0 to 5 (6 in 25) charges, 6 to 19
                // (14 in 25) rests, and 20 to 24 (5 in 25) tries to walk.
                int r = Random.Range(0, 25);
                if (r <= 5)
                {
                    bossAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
                    isOut = true;
                    bossHitLenght = GM.Player.Position.x;
                    bossHitPerStep = (Position.x > GM.Player.Position.x ? -1 : 1) * GM.unit / 3;

                }
                else if (r < 20)
                {
                    // The rest lasts 3 or 4 passes of the stand animation, counted down in Rest.
                    bossRestTime = Random.Range(3, 5);
                    isOut = true;
                }
                else
                {
                    // A walk is picked only when the player is more than two units away. Its
                    // random length starts at a tenth of a unit and stops at least two units short
                    // of the player. When the player is closer, isOut stays false and the loop
                    // rolls again.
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
                    // The walk start in milliseconds.
                    bossMoveTime = (int)(Time.timeSinceLevelLoad * 1000);
                }
            }
        }
        // UPDATE BULLET
        for (int i = 0; i < listWeapon.Count; i++)
        {
            if (listWeapon[i] != null)
            {
                // Dead bullets stay in listWeapon and are skipped here.
                if (!((EnemyWeapon)listWeapon[i]).isDie) { ((EnemyWeapon)listWeapon[i]).Update(); }
            }
        }
    }
    void Hit()
    {
        if (bossAttackTime <= 0) { return; }
        // The frame comes from the time since the charge began. With AttackRender 180, 400 ms in
        // gives frame 2. The frames wrap, because the charge ends by distance, not at the last
        // frame.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossAttackTime) / AttackRender) % listAttackSprite.Length;
        boss.GetComponent<SpriteRenderer>().sprite = listAttackSprite[index];
        Position += new Vector3(bossHitPerStep, 0, 0);
        // Pins the boss to the ground height derived from map entry [1,3], so only x changes
        // during a charge.
        Position = new Vector3(Position.x, GM.map.mapObjPosY[1, 3] + GM.map.tileSize / 2 + Size.y / 2 - GM.map.tileSize / 8, Position.z);
        if (bossHitPerStep < 0)
        {
            // The quaternion y component is 0 for the unturned pose and 1 for Euler(0,180,0), so
            // this tests which way the sprite faces and flips it to match the charge.
            if (boss.transform.localRotation.y == 0)
            {
                boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }
        }
        if (bossHitPerStep > 0)
        {
            if (boss.transform.localRotation.y != 0)
            {
                boss.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
        }
        // Ends the charge one unit inside either screen edge, or near the recorded player x.
        if (Position.x < -GM.width / 2 + GM.unit || Position.x > GM.width / 2 - GM.unit|| Mathf.Abs(Position.x - bossHitLenght) < GM.unit/10)
        {
            bossAttackTime = 0;
        }
        // Any overlap above OUT counts as contact. This is looser than the COLLIDE test used for
        // player weapons.
        if (Pos.Collider(GM.Player.Position, GM.Player.PlayerSize, Position, Size) > Pos.OUT && timeHitSuccess == 0)
        {
            timeHitSuccess = (int)(Time.timeSinceLevelLoad * 1000);
            Event.PLAYER_HURT.isHanddle= true;
        }
        // Three seconds after a contact, the next contact may raise PLAYER_HURT again; this check
        // runs only while a charge is active.
        if (timeHitSuccess > 0 && (int)(Time.timeSinceLevelLoad * 1000) - timeHitSuccess > 3000)
        {
            timeHitSuccess = 0;
        }

    }
    void Rest()
    {
        // The frame comes from milliseconds since level load, offset by the remaining count. The
        // count drops each time frame 3 first appears, which is seen when the shown sprite name
        // differs from it.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossRestTime) / StandRender) % listStandSprite.Length;
        if (index == 3 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossRestTime--;
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];
        // Rest also pins the boss to ground height.
        Position = new Vector3(Position.x, GM.map.mapObjPosY[1, 3] + GM.map.tileSize / 2 + Size.y / 2 - GM.map.tileSize / 8, Position.z);
    }
    void Move()
    {
        // Each update moves a quarter unit and takes it off the remaining distance; a remainder no
        // larger than one step is dropped. With a unit of 1, a walk of 2.5 makes nine steps
        // (2.25), then sets 0 without moving.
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
        // Walk frames are timed from bossMoveTime, which was set when the walk was chosen.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossMoveTime) / MoveRender) % listMoveSprite.Length;
        boss.GetComponent<SpriteRenderer>().sprite = listMoveSprite[index];

    }
    void Hurt()
    {
        // Hurt reuses the stand frames. bossHurtTime, set to 3 on a hit, drops each time frame 2
        // first shows, so the hurt state spans about three stand cycles.
        int index = (((int)(Time.timeSinceLevelLoad * 1000) - bossHurtTime) / StandRender) % listStandSprite.Length;
        if (index == 2 && string.Compare(boss.GetComponent<SpriteRenderer>().sprite.name, listStandSprite[index].name) != 0)
        {
            bossHurtTime--;
            Debug.Log("Hurt--" + bossHurtTime);
        }
        boss.GetComponent<SpriteRenderer>().sprite = listStandSprite[index];

    }

}
