using UnityEngine;

public class TutorialScreen  {

	GameObject overlayBG;
	Image BG;
	GameButton OKBtn;
	Event OKTap = new Event ();
	protected bool isDie;
	int timeBegin;
	int timeDisappear;

	public TutorialScreen(){
		
	}
	public TutorialScreen(int type,int timeDis = 6000){
		
		overlayBG = new GameObject ("overlay");
		overlayBG.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("OverlayScreen");
		overlayBG.transform.position = new Vector3 (0,0,ObjectDeep.IntroAnimDeep+0.2f);

		Sprite overlaySprite = overlayBG.GetComponent<SpriteRenderer> ().sprite 				;
		#if UNITY_EDITOR
		Debug.Log ("__checkingWH " + GM.width + "  " + GM.height +"  "+overlaySprite.bounds.size.x +"  " +overlaySprite.bounds.size.x);
		#endif
		float scale = (GM.width / overlaySprite.bounds.size.x > GM.height / overlaySprite.bounds.size.y ? GM.width / overlaySprite.bounds.size.x : GM.height / overlaySprite.bounds.size.y);
		#if UNITY_EDITOR
		Debug.Log ("scale " + scale);
		#endif
		overlayBG.transform.localScale = new Vector3 (scale, scale, 1);
		Color overlayColor = overlayBG.GetComponent<SpriteRenderer> ().color	;
		overlayColor.a = 0.6f	;
		overlayBG.GetComponent<SpriteRenderer> ().color = overlayColor			;

		BG = new Image ("UI/TutorialBG", new Vector3 (0, 0, -6), new Vector3 (GM.unit, GM.unit, 1));
		float deltaYScreen = BG.Size.y 			;
		deltaYScreen /= 2.1f					;
		OKBtn = new GameButton ("Ok", "UI/Tut_OK", new Vector3 (0, -deltaYScreen, -6.5f), new Vector3 (GM.unit * 1.5f, GM.unit * 1.5f, 1),10);
		OKBtn.ButtonTapEvent = OKTap											;
		timeBegin = (int)(Time.timeSinceLevelLoad*1000)							;
		timeDisappear = timeDis													;
	}

	public bool Die{
		get {return isDie;}
		set {isDie = value;}
	}
	virtual public void Update(){
		if (isDie)
			return;
		if (OKTap.isHanddle) {
			Destroy ();
		}
		OKBtn.Update ();
		if ((int)(Time.timeSinceLevelLoad*1000) - timeBegin > timeDisappear && !isDie)
			Destroy ();
	}
	virtual public void Destroy(){
		GameObject.Destroy (overlayBG);
		BG.Destroy ();
		OKBtn.Destroy ();
		OKTap = null;
		isDie = true	;
		Event.STAGE_TUT_TIME.isHanddle = false;
	}
}
