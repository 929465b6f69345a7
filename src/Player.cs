/*
 * Player owns one sprite GameObject, and on each Update it picks the frame and moves it from
 * global Event flags: hurt, attack and use-weapon animations in that priority, then jump, fall,
 * and left or right taps, clearing a flag when its animation ends. Frame lists load from Resources
 * through ResourcePath tables indexed by Id. All timing uses Time.timeSinceLevelLoad in
 * milliseconds, measured against start times that go back to 0 afterwards. Later steps in Update
 * override the sprite set by earlier ones. Jump and fall use jumpA and fallA, where 2 means idle,
 * and Stop resets both.
 */
using System;
using UnityEngine;

public class Player  {

    /// <summary>
    /// Static and rewritten by each Player constructor; one Move step is GM.unit/12.
    /// </summary>
    public static Vector3 playerWalkVector;

    /// <summary>
    /// Static vertical unit for jump and fall, GM.unit/6; jumpA and fallA scale it each Update.
    /// </summary>
    public static Vector3 playerJumpStep;

    public StageMenu menu;

    private GameObject player;

    private int Id;
    
    private Vector3 position;

    private Vector3 scale;

    public Vector3 spriteSize;

    private Vector3 beginSwipe;

    private Sprite[] listStandSprite;

    private Sprite[] listRunSprite;

    private Sprite[] listJumpSprite;

    private Sprite[] listDeadSprite;

    private Sprite[] listHurtSprite;

    private Sprite[] listAttackSprite;

    private Sprite[] listUseWeapon;

    private int playerJumpState = 0;

    /// <summary>
    /// Start times in milliseconds of the hurt, attack, weapon and death animations; 0 means not
    /// running, and each is set on the first call of its animation.
    /// </summary>
    private int playerHurtTime = 0;

    private int playerAttackTime = 0;

    private int playerUseWeaponTime = 0;

    private int playerDieTime = 0;

    /// <summary>
    /// Grows by 0.07 per PlayerFall call; while above 0, each Update lowers the player by GM.unit/3
    /// times this value, so after three calls the drop is GM.unit*0.07 per Update.
    /// </summary>
    private float fallVector = 0;


    /// <summary>
    /// Freeze stores the start time here and the duration in timeBeginFreeze; Update's test now -
    /// duration &gt; start ends the freeze once start + duration has passed, e.g. start 5000 and
    /// duration 2000 end after 7000 ms.
    /// </summary>
    private int timeFreeze = 0;

    private int timeBeginFreeze = 0;

    /// <summary>
    /// Set by Freeze; when true, the end of the freeze starts the hurt animation.
    /// </summary>
    private bool FreezeAndHurt;
    

    private float playerMargin;

    private bool Died = false;

    /// <summary>
    /// The sprite name shown before this Update's stand frame; the weapon check reads it.
    /// </summary>
    private string shownSprite;

    public bool isBring = false;

    public Vector3 bringVecotr;

    /// <summary>
    /// Is 2 while no jump runs; a jump tap sets it to 1 and each Update lowers it by 0.03, so the
    /// player rises while it is positive and sinks once it is negative.
    /// </summary>
    private float jumpA = 2;

    /// <summary>
    /// Stays 2 until canFall starts a fall, then goes -0.03, -0.06 and so on, moving the player
    /// down by playerJumpStep times that value.
    /// </summary>
    private float fallA = 2;



    private float maximumPlayerJumpRange = GM.unit * 2.5f;

    /// <summary>
    /// Loads every animation list for the Id, places the object at pos with z from
    /// ObjectDeep.playerDeep, and records that position as GM.playerRootPosition.
    /// </summary>
    public Player(string name, int playerID ,Vector3 playerScale,Vector3 pos)
    {
        player = new GameObject(name);

        Id = playerID;

        scale = playerScale;

        position = pos +new Vector3(0,0,ObjectDeep.playerDeep);

		listStandSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/" + ResourcePath.playerStand[Id]);

		listRunSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerRun[Id]);

		listJumpSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerJump[Id]);

		listDeadSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerDead[Id]);

		listAttackSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerAttack[Id]);

		listUseWeapon = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerUseWeapon[Id]);

        // Hurt frames are the first Constant.listPlayerHurtByDead[Id] death frames; that count
        // must not exceed the death list length, or the copy throws IndexOutOfRangeException.
        listHurtSprite = new Sprite[Constant.listPlayerHurtByDead[Id]];

        for (int i = 0; i < listHurtSprite.Length ; i++)
        {
            listHurtSprite[i] = listDeadSprite[i];

        }

        player.AddComponent<SpriteRenderer>().sprite = listStandSprite [0];

        player.transform.localScale = scale;

		player.transform.position = position;

        spriteSize = player.GetComponent<SpriteRenderer>().bounds.size;

        playerWalkVector = new Vector3(GM.unit/12, 0, 0);

        playerJumpStep = new Vector3(0, GM.unit/6, 0);

        GM.playerRootPosition = position;

        playerMargin = spriteSize.x / 8;

		


    }

    public Vector3 Position {

        get { return position; }
        // The setter writes the field and the transform together, but the getter returns the
        // field, so a move made directly on the transform goes unseen until the field is resynced,
        // as ChangePlayer does.
        set { position = value; player.transform.position = position; }
    }

    public bool Direction
    {

        // The quaternion y component is 0 when there is no Y rotation, so true means the default
        // facing; false applies the 180 degree Y flip used for walking left.
        get { return player.transform.localRotation.y == 0 ? true : false; }
        set { player.transform.localRotation = Quaternion.Euler(new Vector3(0,value == true ? 0 : 180,0)); }
    }

    public Vector3 PlayerSize
    {

        get {

            return player.GetComponent<SpriteRenderer>().bounds.size;
        }
    }

    public Vector3 PlayerSizeFix
    {

        get
        {

            // Bounds shrunk to 55% of the width and 65% of the height, with z set to 1.
            return new Vector3(player.GetComponent<SpriteRenderer>().bounds.size.x*0.55f, player.GetComponent<SpriteRenderer>().bounds.size.y *0.65f,1);

        }
    }

    public void PlayerFall()
    {

        fallVector += 0.07f;
     
    }

    public void Destroy()
    {

        GameObject.Destroy(player);
        

        GameObject.Destroy(listAttackSprite[0]);

    }

    public void Update () {

        // Read before the stand frame overwrites the sprite, so it holds what was on screen last
        // Update.
        shownSprite = player.GetComponent<SpriteRenderer> ().sprite.name;
        // The stand frame is the default, with each frame lasting velocityStand (80) ms; e.g. at
        // 1000 ms with 4 frames the index is 12 % 4 = 0.
        player.GetComponent<SpriteRenderer> ().sprite = listStandSprite [(int)((Time.timeSinceLevelLoad * 1000 / velocityStand) % listStandSprite.Length)];

        
        if (timeFreeze > 0 && (int)(Time.timeSinceLevelLoad * 1000) - timeBeginFreeze > timeFreeze)
        {
            timeFreeze = 0;
            timeBeginFreeze = 0;
            // Setting red and green back to 1 undoes the tint from Freeze; blue and alpha were
            // never changed.
            Color freezeColor = player.GetComponent<SpriteRenderer>().color;
            freezeColor.r = 1;
            freezeColor.g = 1;
            player.GetComponent<SpriteRenderer>().color = freezeColor;

            if (FreezeAndHurt)
            {
                Event.PLAYER_HURT.isHanddle = true;
            }
        }

        if (fallVector > 0)
        {
            Position = Position - new Vector3(0, GM.unit / 3, 0) * fallVector;
        }
		// Hurt takes precedence over attack and weapon, and only one of the three plays per
		// Update.
		if (Event.PLAYER_HURT.isHanddle) {

            if (playerHurtTime == 0)
            {
                playerHurtTime = (int)(Time.timeSinceLevelLoad * 1000);
                // On the first hurt frame the player is knocked back one walk step toward negative
                // x, whatever the facing.
                Position = Position - playerWalkVector;

            }

            // Example: with renderHurt 40 and 3 frames the indices run 0, 1, 2, and the flag
            // clears on the first Update at or after 80 ms.
            int currentFrame = ((int)(Time.timeSinceLevelLoad * 1000) - playerHurtTime) / renderHurt % listHurtSprite.Length;
            player.GetComponent<SpriteRenderer>().sprite = listHurtSprite[currentFrame];

            if (currentFrame >= listHurtSprite.Length - 1)
            {

                Event.PLAYER_HURT.isHanddle = false;
                playerHurtTime = 0;
            }
        }
        else if (Event.PLAYER_ATTACK.isHanddle)
        {

            playerAttack();

        }
        else if (Event.PLAYER_USE_WEAPON.isHanddle)
        {
            playerUseWeapon();
        }

        // Jump runs after the action branches, so a jump frame replaces an attack or hurt frame
        // while jumpA is at most 1.
        PlayerJump();


        // canFall does nothing while a jump runs, because jumpA stays below 2 until Stop.
        canFall();

        GM.debugText.text = PlayerSize.x + " " + PlayerSize.y;

		if (Event.STAGE_LEFT_BUTTON_TAP_EVENT.isHanddle) {

			Move (-playerWalkVector);

		}

        if (Event.STAGE_RIGHT_BUTTON_TAP_EVENT.isHanddle )
        {


			Move (playerWalkVector);

		}else  if (Event.PLAYER_MOVE_BACKGROUND.isHanddle)
		{
			// Without a right tap, a background scroll request left by Move is dropped here each
			// Update.
			Event.PLAYER_MOVE_BACKGROUND.isHanddle = false;
		}

    }

    public void Stop(){

        // With fallA back at 2, the next canFall starts a fresh downward probe.
        jumpA = 2;

        fallA = 2;
    }

    private void canFall(){


        if (jumpA < 2){

            return;
        }

        // The first call moves down by 3% of a jump step; if y dropped, the fall begins at -0.03
        // and speeds up by 0.03 per Update.
        if (fallA == 2)
        {
            float yPos = Position.y;
            Position = Position - playerJumpStep * 0.03f;

            GM.debugText.text = Position.y + "       " + yPos;
            if (Position.y < yPos){
                fallA = -0.03f;
            }

        }
        else
        {
            fallA -= 0.03f;
            Position = Position + playerJumpStep * fallA;

        }



    }

    private void PlayerJump()
    {


        // A tap starts a jump only from the idle value 2, so a jump cannot restart midway.
        if (Event.STAGE_JUMP_BUTTON_TAP_EVENT.isHanddle && jumpA > 1)
        {
            jumpA = 1;
        }


        if (jumpA <= 1)
        {

            // Example: starting from 1, rises of 1, 0.97, 0.94 and so on reach about 0 after 34
            // Updates, about 17 jump steps in total, or roughly 2.9 GM.unit; after that the
            // negative values bring the player down.
            Position = Position + playerJumpStep * jumpA;
            player.GetComponent<SpriteRenderer>().sprite = listJumpSprite[(int)((Time.timeSinceLevelLoad * 1000 / velocityStand) % listJumpSprite.Length)];

            if (jumpA == 2){

                return;
            }
            jumpA -= 0.03f;

            // Releasing the jump button while still rising drops jumpA to 0, ending the climb
            // early for a shorter jump.
            if (!Event.STAGE_JUMP_BUTTON_TAP_EVENT.isHanddle && jumpA >= 0)
            {
                jumpA = 0;
            }
        }



    }
    
    private void oldPlayerJump(){

        if (playerJumpState > 0)
        {
            if (Position.y < GM.playerRootPosition.y + maximumPlayerJumpRange)
            {
                Position = Position + playerJumpStep * jumpA ;
                player.GetComponent<SpriteRenderer>().sprite = listJumpSprite[(int)((Time.timeSinceLevelLoad * 1000 / velocityStand) % listJumpSprite.Length)];

            }
            else
            {
                playerJumpState = -playerJumpState;
                Event.STAGE_JUMP_BUTTON_TAP_EVENT.isHanddle = false;
                Event.STAGE_JUMP_BUTTON_DISABLE_EVENT.isHanddle = true;
                jumpA = 1;

            }

            playerJumpState--;
        }
        else if (playerJumpState < 0 || (playerJumpState == 0 && player.transform.position.y > GM.playerRootPosition.y))
        {
            player.GetComponent<SpriteRenderer>().sprite = listJumpSprite[(int)((Time.timeSinceLevelLoad * 1000 / velocityStand) % listJumpSprite.Length)];

            if (Position.y - playerJumpStep.y > GM.playerRootPosition.y)
            {
                Position = Position - playerJumpStep * jumpA;
            }
            else
            {
                Position = new Vector3(Position.x, GM.playerRootPosition.y, Position.z);
                playerJumpState = 0;
                Event.STAGE_JUMP_BUTTON_TAP_EVENT.isHanddle = false;
            }
        }


    }

    private void playerHurt(){
       
    }
    public void playerAttack()
    {

        if (playerAttackTime == 0)
        {
            playerAttackTime = (int)(Time.timeSinceLevelLoad * 1000);
        }

        // Same timing pattern as hurt, at renderAttack (80) ms per frame; clearing PLAYER_ATTACK
        // on the last frame lets Update fall back to the stand frame.
        int currentFrame = (((int)(Time.timeSinceLevelLoad * 1000) - playerAttackTime) / renderAttack) % listAttackSprite.Length;
        player.GetComponent<SpriteRenderer>().sprite = listAttackSprite[currentFrame];

        if (currentFrame >= listAttackSprite.Length - 1)
        {

            Event.PLAYER_ATTACK.isHanddle = false;
            playerAttackTime = 0;
        }

    }

    private void playerUseWeapon()
    {

        if (playerUseWeaponTime == 0)
        {
            playerUseWeaponTime = (int)(Time.timeSinceLevelLoad * 1000);
        }

        int currentFrame = (((int)(Time.timeSinceLevelLoad * 1000) - playerUseWeaponTime) / renderWeapon) % listUseWeapon.Length;

        // Only Id 1 (at frame 3, weapon type 0) and Id 3 (at frame 4, type 1) request a weapon;
        // other Ids play the animation without one.
        if (Id == 1)
        {

            if (currentFrame == 3)
            {


                // The weapon is requested only on the first Update that reaches this frame; after
                // that, shownSprite already carries this frame's name, so Updates faster than 80
                // ms don't raise the flag again.
                if (String.Compare(shownSprite, listUseWeapon[currentFrame].name) != 0)
                {

                    Event.PLAYER_CREATE_WEAPON.isHanddle = true;
                }

            }
            // The type is written on every call, not only when the flag is raised.
            Event.PLAYER_CREATE_WEAPON.type = 0;
        }

        if (Id == 3)
        {
            if (currentFrame == 4)
            {


                if (String.Compare(shownSprite, listUseWeapon[currentFrame].name) != 0)
                {
                    Event.PLAYER_CREATE_WEAPON.isHanddle = true;
                }


            }
            Event.PLAYER_CREATE_WEAPON.type = 1;

        }

        player.GetComponent<SpriteRenderer>().sprite = listUseWeapon[currentFrame];

        if (currentFrame >= listUseWeapon.Length - 1)
        {

            Event.PLAYER_USE_WEAPON.isHanddle = false;
            playerUseWeaponTime = 0;
        }

    }

    public void ChangePlayer(int id)
    {

        Id = id;

        float oldHeight = PlayerSize.y;
		listStandSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/" + ResourcePath.playerStand[Id]);
		player.GetComponent<SpriteRenderer>().sprite = listStandSprite[0];
        // Shifts by half the height change, keeping the bottom edge at the same y for a centered
        // pivot; e.g. old height 2 and new height 1.5 move the player down 0.25.
        player.transform.position = player.transform.position - new Vector3(0, oldHeight / 2 - PlayerSize.y / 2, 0);
        // Resyncs the position field with the transform just moved.
        Position = player.transform.position;
        listRunSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerRun[Id]);

		listJumpSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerJump[Id]);

		listDeadSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerDead[Id]);

		listAttackSprite = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerAttack[Id]);

		listUseWeapon = Resources.LoadAll<Sprite> ("Player/"+ResourcePath.playerResource[Id]+"/"+ResourcePath.playerUseWeapon[Id]);

        listHurtSprite = new Sprite[Constant.listPlayerHurtByDead[Id]];

        for (int i = 0; i < listHurtSprite.Length; i++)
        {
            listHurtSprite[i] = listDeadSprite[i];

        }

    }

    /// <summary>
    /// True when tapPos lies inside the attack, jump or use-weapon button of menu, which must be
    /// assigned first.
    /// </summary>
    private bool checkInMenu(Vector3 tapPos)
    {

        if (Pos.Contains(menu.attackButton.Position, menu.attackButton.Size, tapPos))
        {

            return true;
        }

        if (Pos.Contains(menu.jumpButton.Position, menu.jumpButton.Size, tapPos))
        {

            return true;
        }

        if (Pos.Contains(menu.useWeaponButton.Position, menu.useWeaponButton.Size, tapPos))
        {

            return true;
        }

        return false;

    }

    public void Move()
    {

        // Always faces right and takes one walk step with no edge checks.
        if (player.transform.localRotation.y != 0)
        {
            player.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }

        Position = Position + playerWalkVector;
        player.GetComponent<SpriteRenderer>().sprite = listRunSprite[(int)((Time.timeSinceLevelLoad * 1000 / velocityStand) % listRunSprite.Length)];
    }

    public void Move(Vector3 moveVector)
    {


        if (moveVector.x > 0)
        {
            if (player.transform.localRotation.y != 0)
            {
                player.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            
            // Moving right is free while x is at most 0; far from the map end the player holds
            // still and raises PLAYER_MOVE_BACKGROUND instead, and near the end it walks up to
            // half the screen width.
            if (player.transform.position.x <= 0)
            {
                Position = Position + moveVector;
            }
            else if (GM.currentLastMapXPos - Position.x > GM.width / 2.2f)
            {

                // Example: width 10 and currentLastMapXPos 30; at x 1 the distance 29 exceeds 4.55
                // and 1 is not above 20, so the background scrolls; at x 26 the distance 4 is too
                // small and x is not below 5, so nothing moves.
                if ((Position.x) > GM.currentLastMapXPos - GM.width)
                {
					Event.PLAYER_MOVE_BACKGROUND.isHanddle = false;
                    Position = Position + moveVector;
                }
                else 
                {
                    Event.PLAYER_MOVE_BACKGROUND.isHanddle = true;
                }

            }
            else if (Position.x < GM.width / 2)
            {
                Position = Position + moveVector;
            }

            player.GetComponent<SpriteRenderer>().sprite = listRunSprite[(int)((Time.timeSinceLevelLoad * 1000 / velocityStand) % listRunSprite.Length)];

        }
        else if (moveVector.x < 0)
        {

            if (player.transform.localRotation.y == 0)
            {
                player.transform.localRotation = Quaternion.Euler(new Vector3(0, 180, 0));
            }

            // Moving left stops two units inside the left screen edge.
            if (player.transform.position.x > -GM.width / 2 + GM.unit * 2)
            {
                Position = Position + moveVector;
            }

            player.GetComponent<SpriteRenderer>().sprite = listRunSprite[(int)((Time.timeSinceLevelLoad * 1000 / velocityStand) % listRunSprite.Length)];

        }

    }

    /// <summary>
    /// time is the freeze length in milliseconds; hurt decides whether the end of the freeze plays
    /// the hurt animation.
    /// </summary>
    public void Freeze(int time,bool hurt = true)
    {
        timeBeginFreeze = time;
        timeFreeze = (int)(Time.timeSinceLevelLoad * 1000);

        Color freezeColor = player.GetComponent<SpriteRenderer>().color;
        // The tint zeroes red and sets green to 230/255, leaving blue and alpha alone.
        freezeColor.r= 0;
        freezeColor.g = 230f / 255f;
        player.GetComponent<SpriteRenderer>().color = freezeColor;

        FreezeAndHurt = hurt;
    }

    
    /// <summary>
    /// Called every frame during death. It plays the death frames at the renderWeapon rate and
    /// holds the last one.
    /// </summary>
    public void Die()
    {

        if (playerDieTime == 0)
        {
            playerDieTime = (int)(Time.timeSinceLevelLoad * 1000);
        }

        int currentFrame = Math.Min(((int)(Time.timeSinceLevelLoad * 1000) - playerDieTime) / renderWeapon, listDeadSprite.Length - 1);

        player.GetComponent<SpriteRenderer>().sprite = listDeadSprite[currentFrame];

        // The last frame stays one second, while the game runs on, before Died and the pause flag
        // are set.
        if (currentFrame == listDeadSprite.Length - 1 && playerDieTime > 0 && (int)(Time.timeSinceLevelLoad * 1000) - playerDieTime >= currentFrame * renderWeapon + 1000)
        {

            // Clearing the start time means a later Die call replays from frame 0.
            playerDieTime = 0;

            Died = true;

            Event.STAGE_PAUSE.isHanddle = true;
        }
        

    }

    public void BringPlayer(Vector3 moveVector)
    {

        // A nonzero vector marks the player as carried and requests a background scroll under the
        // same distance test as Move; a zero vector clears both.
        if (moveVector != Vector3.zero)
        {
            bringVecotr = moveVector;

            if (GM.currentLastMapXPos - Position.x > GM.width / 2.2f)
            {

                Event.PLAYER_BRING_BACKGROUND.isHanddle = true;
            }


            isBring = true;
        }
        else
        {
            isBring = false;

            Event.PLAYER_BRING_BACKGROUND.isHanddle = false;
        }


    }

    /// <summary>
    /// Milliseconds per animation frame: velocityStand paces stand, run and jump; renderHurt,
    /// renderAttack and renderWeapon pace their animations, and renderWeapon also paces Die.
    /// </summary>
    private static int velocityStand = 80;

    private static int velocityWalk = 40;

    private static int velocityRun = 40;

    private static int renderHurt = 40;

    private static int renderAttack = 80;

    private static int renderWeapon = 80;

	private void oldMove(){

		int counter = 0;
        



	}
}
