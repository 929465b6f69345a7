/*
 * Shows a modal item panel with a background, a dimming full-screen overlay, the passed-in item
 * enlarged beside its description image, a buy button cloned from another button, and a resume
 * button. The caller calls Update each frame. A tap on resume or buy makes Update call Destroy,
 * which removes the objects and sets isLive to false, so the caller should check isLive and stop
 * updating.
 */
using UnityEngine;

public class ItemDialog {

	private int type;
	private Vector3 position;
	private GameObject BG;
	private GameObject overlayBG;
	private GameButton nextLevelBtn;
	private GameButton homeBtn;
	private GameButton buyBtn;
	private GameObject itemIcon;
	private Image itemDes;
	private Image rank;
	private Sprite[] rankSprite;
	private CustomText coinText;
	private CustomText totalText;

	private int timeBegin;
	public bool isLive = true;
	private Event RESUME_EVENT = new Event();
	public ItemDialog(int id, GameObject item, GameButton refButton, float deepZ, int type = 1) {
		string subPath = "UI/Shopping";
		string[] arrIngamePath = new string[] {"UI/TextBeam", "UI/TextStoneBox", "UI/TextIceBox", "UI", "UI", "UI/TextSleepZom", "UI/TextJumpZom"};
		string[] arrShopPath =   new string[] {"", "", "", "", "", "", "UI/TextTimeFreezer", "UI/TextRubyBox"};

		Vector3 scale = new Vector3(GM.unit * 1.1f, GM.unit * 1.1f, 1);
		BG = new GameObject("GBPause");
		BG.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(subPath);
		BG.transform.position = new Vector3(0, 0, deepZ);
		this.position = BG.transform.position;
		BG.transform.localScale = scale;
		this.type = type;
		//OverLay
		overlayBG = new GameObject("overlay");
		overlayBG.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("OverlayScreen");
		overlayBG.transform.position = new Vector3(0, (type == 1 ? GM.unit : 0), ObjectDeep.IntroAnimDeep + 0.2f);
		Sprite overlaySprite = overlayBG.GetComponent<SpriteRenderer>().sprite;
		// Takes the larger of the width and height ratios so the overlay covers the whole screen:
		// a 5x5 sprite on a 10x20 screen gives ratios 2 and 4, so the scale is 4.
		float overlayScale = GM.width / overlaySprite.bounds.size.x > GM.height / overlaySprite.bounds.size.y ? GM.width / overlaySprite.bounds.size.x : GM.height / overlaySprite.bounds.size.y;

		overlayBG.transform.localScale = new Vector3(overlayScale, overlayScale, 1);
		Color overlayColor = overlayBG.GetComponent<SpriteRenderer>().color;
		overlayColor.a = 0.6f;
		overlayBG.GetComponent<SpriteRenderer>().color = overlayColor;
		Vector3 bgSize = BG.GetComponent<SpriteRenderer>().bounds.size;
			itemIcon = item;
			// The dialog takes over the passed item: it doubles the item's scale, moves it left of
			// centre, and Destroy later destroys it.
			item.transform.localScale = item.transform.localScale * 2f;
			item.transform.position = new Vector3(-GM.unit * 3.5f, GM.unit, deepZ - 0.1f);
			Debug.Log("id "+id);
			// Ids in the 200s read the shop list and other ids the in-game list, at index id % 100
			// - 1, so 103 gives UI/TextIceBox and 207 gives UI/TextTimeFreezer. id % 100 must be
			// at least 1 and within the chosen list, or the index throws.
			itemDes = new Image(id/100 == 2 ? arrShopPath[id%100 - 1] : arrIngamePath[id%100 - 1], new Vector3(GM.unit * 3f, -GM.unit/8, -6.1f), new Vector3(GM.unit,GM.unit,1));
			// The buy button reuses refButton's sprites, tap event and value, so both buttons
			// raise the same Event object.
			buyBtn = new GameButton("buyBtn", refButton.Sprite, refButton.SpriteClick, item.transform.position +  new Vector3(0, -GM.unit*3.2f, 0), new Vector3(GM.unit * 1.8f,GM.unit * 1.8f, 1), 2);
			buyBtn.ButtonTapEvent = refButton.ButtonTapEvent;
			buyBtn.EventValue = refButton.EventValue;

		nextLevelBtn = new GameButton("nextlevel", "UI/resume", BG.transform.position + new Vector3(0, -bgSize.y / 2 +GM.unit/2, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 10);
		nextLevelBtn.ButtonTapEvent = RESUME_EVENT;
		timeBegin = (int)(Time.timeSinceLevelLoad * 1000);
	}

	public void Update() {
		nextLevelBtn.Update();
		buyBtn.Update();
		// Only the private resume flag is reset here; the buy event's flag is left set.
		if(RESUME_EVENT.isHanddle || buyBtn.ButtonTapEvent.isHanddle) {
			RESUME_EVENT.isHanddle = false;
			Destroy();
		}
	}

	public void Destroy() {
		isLive = false;
		MonoBehaviour.Destroy(BG);
		nextLevelBtn.Destroy();
		MonoBehaviour.Destroy(itemIcon);
		itemIcon = null;
		MonoBehaviour.Destroy(overlayBG);
		itemDes.Destroy();
		buyBtn.Destroy();
		overlayBG = null;
		if(coinText != null) {
			coinText.Update("", Vector3.zero, 100, CustomText.LEFT);
		}
		if(totalText != null) {
			totalText.Update("", Vector3.zero, 100, CustomText.LEFT);
		}
		coinText = null;
		totalText = null;
	}
}
