/*
 * Builds a confirmation panel: a background sprite pushed slightly toward the camera from the
 * given position, with OK and Cancel buttons below it that raise the events passed in. The owner
 * must call Update each frame so the buttons see taps, and Destroy to remove the panel.
 */
using UnityEngine;

public class ConfirmUI  {

	GameObject BG, overlay, Descripttion;
	GameButton OKButton, CancelButon;

	public ConfirmUI(int type,Vector3 pos, Event OkEvt, Event CancelEvt) {
		BG = new GameObject("confirmBG");
            BG.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("UI/Confirm/BG");
		BG.transform.position = pos + new Vector3(0,0,-2f);
               BG.transform.localScale = new Vector3(GM.unit/1.5f,GM.unit/1.5f,1);
   // Position reads the background, which is already placed, so each button sits two GM.unit left
   // or right of it and 3.5 below, just in front of it.
   OKButton = new GameButton ("Ok", "UI/Confirm/OK", Position + new Vector3(-GM.unit * 2f, -GM.unit*3.5f, -0.1f), new Vector3(GM.unit / 4f, GM.unit / 4f, 1), 2);
		OKButton.ButtonTapEvent =  OkEvt;

		CancelButon = new GameButton ("cancel", "UI/Confirm/Cancel", Position + new Vector3(GM.unit * 2f, -GM.unit*3.5f, -0.1f), new Vector3(GM.unit / 4f, GM.unit / 4f, 1), 2);
		CancelButon.ButtonTapEvent =  CancelEvt;
	
	}



	public Vector3 Position {
		get {
			return BG.transform.position;
		}
		set {
			BG.transform.position = value;
		}
	}

	public void Update() {
		OKButton.Update ();
		CancelButon.Update ();
	}

	public void Destroy() {
		Object.Destroy (BG);
		BG = null;
		Object.Destroy (Descripttion);
		Descripttion = null;
		OKButton.Destroy ();
		OKButton = null;
		CancelButon.Destroy ();
		CancelButon = null;
	}
}
