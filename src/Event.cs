/*
 * Declares a plain marker class whose static instances name UI and gameplay signals. A button
 * holds one as its tap event, as ItemButton does with STAGE_TIME_FREEZE and ConfirmUI does with
 * the events passed to it. Each static field is a separate instance with the same default
 * contents, so signals can only be told apart by reference.
 */
using UnityEngine;

public class Event {
	/// <summary>
	/// These fields live on the shared static instances, so a value set through one holder is seen
	/// by every other holder of the same event.
	/// </summary>
	public bool isHanddle;
	public int type;

	public Event() {

	}

	//tap event
	public static Event MAIN_PLAY_EVENT = new Event ();
	public static Event MAIN_FB_EVENT = new Event ();
	public static Event MAIN_TWITTER_EVENT = new Event ();
	public static Event MAIN_STAT_EVENT = new Event ();
	public static Event MAIN_SHOP_EVENT = new Event ();

	//shop
	public static Event SHOP_ITEM_TAP_EVENT = new Event();
	public static Event SHOP_FACEBOOK_EVENT = new Event();

	//gameplay
	public static Event PLAY_EVENT = new Event ();
	public static Event PLAYER_MOVE_BACKGROUND = new Event ();
	public static Event PLAYER_BRING_BACKGROUND = new Event ();
	public static Event PLAYER_HURT = new Event ();
	public static Event PLAYER_ATTACK = new Event ();
	public static Event PLAYER_USE_WEAPON = new Event ();
	public static Event PLAYER_CREATE_WEAPON = new Event ();
	public static Event PLAYER_CHANGE_POWERITEM = new Event ();

	public static Event STAGE_JUMP_BUTTON_TAP_EVENT = new Event ();
    public static Event STAGE_JUMP_BUTTON_DISABLE_EVENT = new Event();
    public static Event STAGE_LEFT_BUTTON_TAP_EVENT = new Event ();
	public static Event STAGE_RIGHT_BUTTON_TAP_EVENT = new Event ();
	public static Event STAGE_COMPLETE_DIALOG = new Event ();
	public static Event STAGE_NEXT_LEVEL = new Event ();
	public static Event STAGE_LOSE = new Event ();
	public static Event STAGE_LOSE_RESET = new Event ();
	public static Event STAGE_CLEAR = new Event ();
	public static Event STAGE_BACK_HOME = new Event ();
	public static Event STAGE_PAUSE = new Event ();
	public static Event STAGE_TUT_TIME = new Event ();

	//item
	public static Event STAGE_USE_ITEM_BEFORE = new Event ();
	public static Event STAGE_CHANGE_ITEM_BEFORE = new Event ();
	public static Event STAGE_TIME_FREEZE = new Event ();
}
