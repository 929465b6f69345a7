/*
 * Tutorial scene in which an enemy of type 2 meets a large defence object until the defence dies.
 * One second later the scene rebuilds the defence and puts the enemy back. It loops like this
 * until the 10 second screen time ends or OK is tapped.
 */
using UnityEngine;

public class TutSleepZombie : TutorialScreen {
	

	Enemy enemy1	;
	Enemy enemy2	;
	Defence[] listDefence;

	HandTut hand;
	Image tapTutText;
	int timeWait;
	
	public TutSleepZombie():base (0,10000){
		float[] scale = new float[]{GM.unit*0.8f,GM.unit*0.8f,GM.unit};

		tapTutText = new Image("UI/TextSleepZom",new Vector3(GM.unit*3,-GM.unit/8,-6.1f),new Vector3(GM.unit,GM.unit,1));
		///////// ENEMY
		Debug.Log ("here0");

		enemy1 = new Enemy("enem1", 2, new Vector3(scale[2],scale[2],1), new Vector3(-GM.unit*1.2f,0,-4.5f));
		enemy1.isSound = false;

		/////// defence

		GameObject defenceObject = new GameObject("def");
		// Uses sprite 1 of the second background-object sheet at four units, unlike the tap and
		// jump scenes.
		defenceObject.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[1])[1];
		defenceObject.transform.localScale = new Vector3 (GM.unit*4,GM.unit*4,1);
		defenceObject.transform.position = new Vector3(-GM.unit*3.5f,-GM.unit,-6.5f);


		listDefence = new Defence[1];
		listDefence[0] = new Defence (1, 0, defenceObject, 0, 0);
		listDefence[0].isSound = false;

	}

	// Update is called once per frame
	public override void Update () {
		base.Update();	
		if (isDie)
			return;
		if (listDefence [0] != null)
		listDefence[0].Update ();
		enemy1.Update (listDefence,null,null);
		// A timeWait of 0 means no wait; it is set only on the first frame the defence is found
		// dead.
		if (listDefence[0].isDie && timeWait <= 0) {
			timeWait = (int)(Time.timeSinceLevelLoad*1000);
		}
		if (timeWait>0 && (int)(Time.timeSinceLevelLoad*1000) - timeWait > 1000) {
			// The old Defence is detached from its GameObject and replaced by a new Defence around
			// a freshly built object, matching what the constructor makes.
			listDefence [0].defenceObject = null;
			GameObject defenceObject = new GameObject("def");
			defenceObject.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[1])[1];
			defenceObject.transform.localScale = new Vector3 (GM.unit*4,GM.unit*4,1);
			defenceObject.transform.position = new Vector3(-GM.unit*3.5f,-GM.unit,-6.5f);
			
			
			listDefence = new Defence[1];
			listDefence[0] = new Defence (1, 0, defenceObject, 0, 0);
			listDefence[0].isSound = false;
			enemy1.Position = new Vector3(-GM.unit*1.2f,0,-6.5f);
			enemy1.runOn = 0;
			timeWait = 0;
		}
	}
	override public void Destroy(){
		base.Destroy();
		enemy1.Destroy (true)	;
		// Destroys whichever Defence is current, which after a replay is the rebuilt one.
		listDefence[0].Destroy ();
		tapTutText.Destroy ();
		enemy1 = null;
		listDefence = null;
		tapTutText = null;
	}
	
}
