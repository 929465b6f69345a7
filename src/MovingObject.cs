/*
 * MovingObject shifts an assigned GameObject by moveVector on each Move and reverses direction on
 * reaching rootVector plus or minus Range on an axis.
 */
using System;
using UnityEngine;

public class MovingObject  {

    public GameObject movingObject;
	public int Id;
	public int Type;
	public Vector3 moveVector;
	public Vector3 Range;
	public Vector3 rootVector;
    
	public MovingObject(int id, float vector, int type = 1)
	{
		Id = id;
		Type = type;
		// Only type 1 gets a horizontal speed; other types keep a zero moveVector.
		if (Type == 1) {
			moveVector = new Vector3(vector,0,0);
		}
	}

	/// <summary>
	/// Shifts the bounce center opposite to moveVect.
	/// </summary>
	public void resetRootVector(Vector3 moveVect){
		rootVector -= moveVect;
	}
	
	public void Move(){
       
		movingObject.transform.position += moveVector;
               
		// A zero Range component turns that axis's bound off; example: root 0, range 2 and speed
		// 0.5 reverse at x 2.
		if (Range.x != 0 ){
			if (rootVector.x + Range.x <= movingObject.transform.position.x 
				|| rootVector.x - Range.x  >= movingObject.transform.position.x )
			{
				moveVector *= -1 ;
			}
		}
		if (Range.y != 0 ){
			if (rootVector.y + Range.y <= movingObject.transform.position.y 
				|| rootVector.y - Range.y  >= movingObject.transform.position.y )
			{
				moveVector *= -1 ;
			}
		}
	}
}
