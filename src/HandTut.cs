/*
 * Drives a tutorial hand sprite loaded from UI/hands. MoveToAndTap, called once per frame, glides
 * the hand to a target and then plays tap animations; Reset returns it to its start point so the
 * sequence can replay. The field nummTap doubles as state, with -1 meaning no move has started.
 */
using UnityEngine;

public class HandTut  {

	GameObject hand;
	Vector3 rootPos					;
	Vector3 vecMove					;
	Sprite[] listTap				;
	int nummTap 		= -1		;
	bool directVibrate	= true		;

	public HandTut(Vector3 pos,Vector3 scale){
		hand = new GameObject("hand");
		listTap = Resources.LoadAll<Sprite>("UI/hands");
		hand.AddComponent<SpriteRenderer>().sprite = listTap[0];
		hand.transform.position = pos;
		rootPos = pos;
		hand.transform.localScale = scale;


	}

	public Vector3 Position {
		set { hand.transform.position = value;}
		get { return hand.transform.position;}
	}
	public void Reset(){
		directVibrate	= true		;
		nummTap = -1		;
			hand.transform.position = rootPos;
	}
	public void Update () {
	}
	public bool MoveToAndTap(Vector3 targetPos,int numberTap,int veclocity){
		if (nummTap < 0) {
			// The step is fixed on the first call, so the hand arrives in about veclocity frames;
			// a gap of 4.5 units with veclocity 20 gives steps of 0.225 units.
			vecMove = (targetPos - this.Position) / veclocity;
			nummTap = numberTap;
			hand.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 40));
		}
		Vector3 deltaPos = targetPos - Position;
		float length = Mathf.Sqrt( deltaPos.x * deltaPos.x +deltaPos.y * deltaPos.y);
		Vector3 deltaPos1 = targetPos - (Position+new Vector3(vecMove.x,vecMove.y,0)) ;
		float length1 = Mathf.Sqrt( deltaPos1.x * deltaPos1.x +deltaPos1.y * deltaPos1.y);
		// Distances use only x and y; the hand steps only while a step brings it closer, so it
		// stops at the nearest point it can reach.
		if (length > length1) {
			Position += new Vector3 (vecMove.x, vecMove.y, 0);
		} else {
			if(nummTap>0){
				string tapName	= hand.GetComponent<SpriteRenderer> ().sprite.name;

				// Frames change every 80 ms of level time. A tap counts when the sprite wraps back
				// to frame 0; the hand then jumps up half a unit and sinks back a thirty-second of
				// a unit per frame.
				int index = (int)(Time.timeSinceLevelLoad*1000) /80% listTap.Length;

				hand.GetComponent<SpriteRenderer>().sprite  = listTap[index];
				if (string.Compare( hand.GetComponent<SpriteRenderer> ().sprite.name,tapName)!=0 && index ==0) {
					nummTap--;
					vecMove = new Vector3(0,-GM.unit/32,0);
					Position += new Vector3(0,GM.unit/2,0);
					return true;
				}

			}
			else{
					// With no taps left, each call made at the target returns true.
					if(nummTap==0){

					return true;
				}
			}
		}
		return false;
	}

	public void Destroy(){
		GameObject.Destroy (hand);
		listTap = null;
	}

}
