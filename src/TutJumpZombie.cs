/*
 * Tutorial scene in which an enemy of type 3 moves past a single defence object, then replays in a
 * loop until the base screen closes, after at most 10 seconds or an OK tap. Each frame it updates
 * the defence first, then the enemy against that defence list.
 */
using UnityEngine;

public class TutJumpZombie : TutorialScreen {

	Enemy enemy1	;
	Enemy enemy2	;
	Defence[] listDefence;
	
	HandTut hand;
	Image tapTutText;
	int timeWait;
	
	public TutJumpZombie():base (0,10000){
		float[] scale = new float[]{GM.unit*0.8f,GM.unit*0.8f,GM.unit};
		
		tapTutText = new Image("UI/TextJumpZom",new Vector3(GM.unit*3,-GM.unit/8,-6.1f),new Vector3(GM.unit,GM.unit,1));
		///////// ENEMY
		
		enemy1 = new Enemy("enem1", 3, new Vector3(scale[2],scale[2],1), new Vector3(-GM.unit*0.2f,0,-4.5f));
		enemy1.isSound = false;
		
		/////// defence
		
		GameObject defenceObject = new GameObject("def");
		defenceObject.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>(ResourcePath.listBGObject[0])[0];
		defenceObject.transform.localScale = new Vector3 (GM.unit*2,GM.unit*2,1);
		defenceObject.transform.position = new Vector3(-GM.unit*2.5f,-GM.unit,-6.5f);
		
		
		listDefence = new Defence[1];
		listDefence[0] = new Defence (0, 0, defenceObject, 0, 0);
		listDefence[0].isSound = false;
		
	}
	
	// Update is called once per frame
	public override void Update () {
		base.Update();	
		// base.Update may have destroyed the screen this frame, so nothing else runs after that.
		if (isDie)
			return;
		listDefence[0].Update ();
		enemy1.Update (listDefence,null,null);

		
		// Starts a 1000 ms wait once the enemy is more than 0.8 units left of the defence; a
		// timeWait of 0 means no wait is running.
		if (listDefence[0].Position.x - enemy1.Position.x > GM.unit*0.8f && timeWait <= 0){
			timeWait = (int)(Time.timeSinceLevelLoad*1000);
		}

		// After the wait, both objects return to their start x and y, runOn goes back to 0 and the
		// wait is cleared, so the pass can trigger again.
		if (timeWait > 0 && (int)(Time.timeSinceLevelLoad*1000) - timeWait > 1000){
			listDefence[0].Position = new Vector3(-GM.unit*2.5f,-GM.unit,-6.5f);
			enemy1.Position = new Vector3(-GM.unit*0.2f,0,-6.5f);
			enemy1.runOn = 0;
			timeWait = 0;
		}
	}
	override public void Destroy(){
		base.Destroy();
		enemy1.Destroy (true)	;
		listDefence[0].Destroy ();
		tapTutText.Destroy ();
		enemy1 = null;
		listDefence = null;
		tapTutText = null;
	}

	
}
