/*
 * Holds shared tuning values as public static fields that any code can read or change; the two
 * Vector3 fields start at zero and both URL strings start empty.
 */
using UnityEngine;

public class Constant {
	
	public static int NUMBER_GAME_ENEMY = 3;
	
	//Hrunter by enemy dead
	public static int[] listPlayerHurtByDead = new int[]{6,3,3,4,3,8};
	
	public static float[] listWeaponMovevelocity  = new float[]
	{1};
	
	//item
	public static float[] listItemScale = new float[] {1,1,1,1,1,1};
	public static int[] listEnemyToPowerItem = new int[]{1,1,1};
	public static Vector3 backgroundMoveStep;
	public static Vector3 bgObjectScale;
	public static string FacebookAppFanpageURL 	= string.Empty;
	public static string TwitterAppFanpageURL 	= string.Empty;
}
