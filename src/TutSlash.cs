/*
 * Tutorial scene showing a swipe. The hand glides from its lower-left start to a point near two
 * enemies, a slash Sparkle is drawn along that path, and both enemies are updated against it.
 * After the slash dies, a 500 ms pause puts the hand back and clears the slash, so the cycle
 * repeats until the 6 second screen time ends.
 */
using UnityEngine;

public class TutSlash : TutorialScreen {


	Enemy enemy1	;
	Enemy enemy2	;
	HandTut hand	;
	Sparkle slash	;
	Vector3 slashDirection;
	Image slashTutText;
	int timeReset;

	public TutSlash():base (0,6000){
		float[] scale = new float[]{GM.unit*0.8f,GM.unit*0.8f,GM.unit};

		slashTutText = new Image("UI/TextSlashTut",new Vector3(GM.unit*3,-GM.unit/8,-6.1f),new Vector3(GM.unit,GM.unit,1));
		///////// ENEMY

		enemy1 = new Enemy("enem1", 0, new Vector3(scale[0],scale[0],1), new Vector3(-GM.unit*4.5f,-GM.unit/5,-4.5f));
		enemy1.isSound = false;
		enemy2 = new Enemy("enem2", 1, new Vector3(scale[1],scale[1],1), new Vector3(-GM.unit*1.8f,0,-4.5f));
		enemy2.isSound = false;


		hand = new HandTut(new Vector3(-GM.unit*5,-GM.unit*2,-6.6f),new Vector3(GM.unit/2,GM.unit/2,1));
	}

	// Update is called once per frame
	public override void Update () {
		base.Update();	
		if (isDie)
			return;
		enemy1.Update (0,slash);
		enemy2.Update(0,slash);
		// With zero taps, MoveToAndTap returns true on every frame once the hand has arrived.
		// After a reset it keeps the step from its first move, which still fits because the start
		// point is the same.
		bool isTap = hand.MoveToAndTap (new Vector3(-GM.unit*0.5f,0,0), 0, 20);
		Debug.Log ("... " +timeReset +"  " + isTap+"  " + (slash != null));
		if (timeReset > 0) {
			if ((int) (Time.timeSinceLevelLoad * 1000) - timeReset > 500) {
				Debug.Log("_1");
					hand.Position = new Vector3(-GM.unit*5,-GM.unit*2,-6.6f);
					slash = null;
					timeReset = 0;
			}
		} else {
			if (isTap && slash == null) {
				Vector3 target = (new Vector3(-GM.unit * 0.5f, 0, 0) + new Vector3(-GM.unit * 5, -GM.unit * 2, -6.6f)) / 2;
				slashDirection = new Vector3(-GM.unit * 0.5f, 0, 0) - new Vector3(-GM.unit * 5, -GM.unit * 2, -6.6f);
				// Signed angle from straight down; the path (4.5, 2) units gives about 114
				// degrees, positive because x is positive, and a length of about 4.92 units.
				float angle = Vector2.Angle (new Vector2 (0, -1), slashDirection) * (slashDirection.x < 0 ? -1 : 1);
				int slashId = Random.Range (0,1000);
				float length = Mathf.Sqrt (slashDirection.x * slashDirection.x + slashDirection.y * slashDirection.y);
				// Paths shorter than a twentieth of the screen width draw no slash.
				if (length > GM.width / 20){
					slash = new Sparkle ("slash" + slashId, new Vector3 (target.x, target.y, -6.5f), new Vector3 (GM.unit, length, 1), new Vector3 (0, 0, angle), 1, 80);
				}
			} else {
				if (isTap && slash != null) {
					// Once the slash dies, timeReset records the time and the pause branch above
					// takes over on later frames.
					if (slash.isDie){
						timeReset = (int)(Time.timeSinceLevelLoad*1000);
					}else{
						slash.Update ();
					}
				}
			}
		}
	}

	override public void Destroy(){
		base.Destroy();
		enemy1.Destroy (true)	;
		enemy1 = null;
		enemy2.Destroy (true)	;
		enemy2 = null;
		if (slash != null) {
			slash.Destroy ();
		}
		slash = null;
		slashTutText.Destroy ();
		slashTutText = null;
		hand.Destroy ();
		hand = null;
	}
}
