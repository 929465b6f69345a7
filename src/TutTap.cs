/*
 * Tutorial scene in which the hand taps an enemy three times while the enemy approaches a defence
 * object. Each tap the hand reports calls beAttack on the enemy. When the defence dies, the scene
 * rebuilds it at once, resets the hand and moves the enemy back. It loops until the 6 second
 * screen time ends.
 */
using UnityEngine;

public class TutTap : TutorialScreen {

	Enemy enemy1	;
	Enemy enemy2	;
	Defence[] listDefence;

	HandTut hand;
	Image tapTutText;

	public TutTap():base (0,6000){
		float[] scale = new float[]{GM.unit*0.8f,GM.unit*0.8f,GM.unit};

		tapTutText = new Image("UI/TextTapTut",new Vector3(GM.unit*3,-GM.unit/8,-6.1f),new Vector3(GM.unit,GM.unit,1));
		///////// ENEMY

		enemy1 = new Enemy("enem1", 0, new Vector3(scale[0],scale[0],1), new Vector3(-GM.unit*2.5f,0,-4.5f));
		enemy1.isSound = false;

		/////// defence

		GameObject defenceObject = new GameObject("def");
		defenceObject.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[0])[0];
		defenceObject.transform.localScale = new Vector3 (GM.unit*2,GM.unit*2,1);
		defenceObject.transform.position = new Vector3(-GM.unit*5,-GM.unit,-6.5f);


		listDefence = new Defence[1];
		listDefence[0] = new Defence (1, 0, defenceObject, 0, 0);
		listDefence[0].isSound = false;

		hand = new HandTut(new Vector3(-GM.unit*0.5f,GM.unit*2,-6.6f),new Vector3(GM.unit/2,GM.unit/2,1));

	}

	// Update is called once per frame
	public override void Update () {
		base.Update();	
		if (isDie)
			return;
		listDefence[0].Update ();
		enemy1.Update (listDefence,null,null);
		// The step toward the enemy is fixed from its position on the first call of each run, over
		// 40 steps, so the hand does not follow later enemy movement; true comes back as each tap
		// completes.
		bool isTap = hand.MoveToAndTap (enemy1.Position, 3, 40);
		if (isTap) {
			enemy1.beAttack();
		}
		// Unlike the jump and sleep scenes there is no wait; the replay starts on the same frame
		// the defence dies.
		if (listDefence[0].isDie) {
			listDefence [0].defenceObject = null;
			GameObject defenceObject = new GameObject("def");
			defenceObject.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[0])[0];
			defenceObject.transform.localScale = new Vector3 (GM.unit*2,GM.unit*2,1);
			defenceObject.transform.position = new Vector3(-GM.unit*5,-GM.unit,-6.5f);


			listDefence = new Defence[1];
			listDefence[0] = new Defence (1, 0, defenceObject, 0, 0);
			listDefence[0].isSound = false;
			// Reset sets the tap count back to -1, so the next call computes a new step toward the
			// enemy's current position.
			hand.Reset();
			enemy1.Position = new Vector3(-GM.unit*2.5f,0,-6.5f);
		}
	}
	override public void Destroy(){
		base.Destroy();
		enemy1.Destroy (true)	;
		listDefence[0].Destroy ();
		tapTutText.Destroy ();
		hand.Destroy();
		enemy1 = null;
		listDefence = null;
		tapTutText = null;
		hand = null;
	}

}
