/*
 * Builds and runs a dialog whose contents depend on type. Type 1 has resume and shop buttons; 2 is
 * a level-complete panel with animated stars, coin counts, next-level and share buttons; 3 is a
 * game-over panel with shop and retry buttons. The box constructor uses 4 to offer up to three
 * boxes. Every type has a background, a dimming overlay and a home button. Update runs each frame:
 * it updates the buttons, then reacts to private and static Event flags by closing the menu,
 * loading a scene, or using an item and saving.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Facebook.Unity;
using System;

/// <summary>
/// Fields that a given type does not build stay null, which is why Update and Destroy check them
/// before use.
/// </summary>
public class PauseMenu {

	private int type;
	private Vector3 position;
	private GameObject BG;
	private GameObject overlayBG;
	private GameButton nextLevelBtn;
	private GameButton homeBtn;
	private GameButton faceBtn;
	private GameButton goShopBtn;
	private Image rank;
	private Sprite[] rankSprite;
	private CustomText coinText;
	private CustomText totalText;
	private GameButton box1;
	private GameButton box2;
	private GameButton box3;
	public bool isLive = true;
	private Event RESUME_EVENT = new Event();
	private Event SHOPPING_EVENT = new Event();
	private Event BOX_CHOOSE_EVENT = new Event();

	private int timeBegin;
	/// <summary>
	/// Number of stars the complete dialog currently shows, from 0 to 3; it lets the star sound
	/// play once for each new star.
	/// </summary>
	private int rankIndex;
	private AudioSource auGotStar;

	public PauseMenu(float deepZ, int type = 1) {
		string path = "UI/LevelPause";
		// The type picks the background sprite; any type other than 2 or 3, including 4, keeps the
		// pause background.
		if(type == 2) {
			path = "UI/LevelComplete";
		} else if(type == 3) {
			path = "UI/GameOver";
		}
		Vector3 scale = new Vector3(GM.unit * 1.1f, GM.unit * 1.1f, 1);
		if(type == 2) {
			scale = new Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1);
		}
		BG = new GameObject("GBPause");
		BG.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(path);
		BG.transform.position = new Vector3(0, 0, deepZ);
		this.position = BG.transform.position;
		BG.transform.localScale = scale;
		this.type = type;
		//OverLay
		overlayBG = new GameObject("overlay");
		overlayBG.AddComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("OverlayScreen");
		// The overlay sits one unit higher for type 1, and its z is fixed at -5.9 whatever deepZ
		// is.
		overlayBG.transform.position = new Vector3(0, (type == 1 ? GM.unit : 0), -5.9f);
		Sprite overlaySprite = overlayBG.GetComponent<SpriteRenderer>().sprite;
		float overlayScale = GM.width / overlaySprite.bounds.size.x > GM.height / overlaySprite.bounds.size.y ? GM.width / overlaySprite.bounds.size.x : GM.height / overlaySprite.bounds.size.y;

		overlayBG.transform.localScale = new Vector3(overlayScale, overlayScale, 1);
		Color overlayColor = overlayBG.GetComponent<SpriteRenderer>().color;
		overlayColor.a = 0.6f;
		overlayBG.GetComponent<SpriteRenderer>().color = overlayColor;
		Vector3 bgSize = BG.GetComponent<SpriteRenderer>().bounds.size;
		// The home button is built for every type; its tap event is set after the type branches.
		homeBtn = new GameButton("nextlevel", ResourcePath.homeBtnPath, BG.transform.position + new Vector3(-GM.unit * 4.2f, -bgSize.y / 1.8f + GM.unit, -0.5f), new Vector3(GM.unit / 2.7f, GM.unit / 2.7f, 1), 2);
		if(type == 1) {
			nextLevelBtn = new GameButton("nextlevel", "UI/resume", BG.transform.position + new Vector3(0, -bgSize.y / 1.8f +GM.unit, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 10);
			nextLevelBtn.ButtonTapEvent = RESUME_EVENT;
			goShopBtn = new GameButton("shopBtn", ResourcePath.bShopPath, BG.transform.position + new Vector3(GM.unit * 4.2f, -bgSize.y / 1.8f + GM.unit, -0.5f), new Vector3(GM.unit / 1.2f, GM.unit / 1.2f, 1), 10);
			goShopBtn.ButtonTapEvent = SHOPPING_EVENT;
		} else if(type == 2) {
			// Update indexes star sprites 0 to 3, so the sheet needs at least four; index 0 is
			// shown at first.
			rankSprite = Resources.LoadAll<Sprite>("UI/stars");
			rank = new Image(rankSprite[0], new Vector3(0, GM.unit * 1.3f, deepZ - 0.1f), new Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1));
			coinText = new CustomText("34", GM.unit * 1.8f, deepZ - 0.1f, CustomText.LEFT, false, 1);
			coinText.Update(GM.currentCoin.ToString(), new Vector3(-GM.unit * 4.6f, -GM.unit * 0.9f, -4f), 100, CustomText.LEFT);
			totalText = new CustomText("34", GM.unit * 1.8f, deepZ - 0.1f, CustomText.LEFT, false, 1);
			totalText.Update(GM.totalCoin.ToString(), new Vector3(GM.unit * 2.1f, -GM.unit * 0.9f, -4f), 100, CustomText.LEFT);
			nextLevelBtn = new GameButton("nextlevel", "UI/nextButton", BG.transform.position + new Vector3(0, -bgSize.y / 2 + GM.unit * 0.5f, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 10);
			// Next level and retry use static shared events; Update closes the menu when they are
			// set but does not reset them.
			nextLevelBtn.ButtonTapEvent = Event.STAGE_NEXT_LEVEL;
			faceBtn = new GameButton("face", "UI/faceBtn", BG.transform.position + new Vector3(GM.unit * 4.2f, -bgSize.y / 1.8f + GM.unit, -0.5f), new Vector3(GM.unit * 1.6f, GM.unit * 1.6f, 1), 10);
			faceBtn.ButtonTapEvent = Event.SHOP_FACEBOOK_EVENT;
			GameObject auBG = new GameObject("auBG");
			// One-shot audio source for the star sound, which Update plays when a new star
			// appears.
			auGotStar = auBG.AddComponent<AudioSource>();
			auGotStar.loop = false;
			auGotStar.volume = 1f;
			auGotStar.clip = Resources.Load("Sound/starPop") as AudioClip;
		} else if(type == 3) {
			rank = new Image("UI/gotoshop_noti", new Vector3(0, GM.unit * 0.5f, deepZ - 0.1f), new Vector3(GM.unit * 1f, GM.unit * 1f, 1));
			goShopBtn = new GameButton("nextlevel", "UI/gotoshop", BG.transform.position + new Vector3(0, -bgSize.y / 2 + GM.unit * 3, -0.5f), new Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1), 10);
			goShopBtn.ButtonTapEvent = SHOPPING_EVENT;

			nextLevelBtn = new GameButton("nextlevel", "UI/resume", BG.transform.position + new Vector3(0, -bgSize.y / 2 + GM.unit / 2, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 10);
			nextLevelBtn.ButtonTapEvent = Event.STAGE_LOSE_RESET;
		}
		homeBtn.ButtonTapEvent = Event.STAGE_BACK_HOME;
		// Start time in milliseconds since level load, the base for the star delays in Update.
		timeBegin = (int)(Time.timeSinceLevelLoad * 1000);
	}

	/// <summary>
	/// Chains to the main constructor with type 4, which builds only the pause background, overlay
	/// and home button. It then adds the heading, a resume button and one box for each of the first
	/// three entries of listNumberBox that is above zero, so the array needs at least three
	/// entries.
	/// </summary>
	public PauseMenu(float deepZ, int[] listNumberBox) : this(deepZ, 4) {
		Sprite[] arrBoxSprite = Resources.LoadAll<Sprite>("Shop/ItemIcon");
		Sprite[] arrDiaSprite = Resources.LoadAll<Sprite>("Shop/ItemDiaIcon");
		Vector3 bgSize = BG.GetComponent<SpriteRenderer>().bounds.size;
		rank = new Image("UI/ChooseBoxText", new Vector3(0, GM.unit * 1.3f, deepZ - 0.1f), new Vector3(GM.unit * 1.5f, GM.unit * 1.5f, 1));
		nextLevelBtn = new GameButton("nextlevel", "UI/resume", BG.transform.position + new Vector3(0, -bgSize.y / 1.8f + GM.unit, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 10);
		nextLevelBtn.ButtonTapEvent = RESUME_EVENT;
		// count is how many boxes appear and sets the layout: one box is centred, two sit at -2
		// and +2 units, three at -3, 0 and +3. For {0, 5, 2}, count is 2, box1 is skipped, box2
		// goes to -2 units and box3 to +2.
		int count = 0;
		count += listNumberBox[0] > 0 ? 1 : 0;
		count += listNumberBox[1] > 0 ? 1 : 0;
		count += listNumberBox[2] > 0 ? 1 : 0;
		if(listNumberBox[0] > 0) {
			float offsetX = (count == 1 ? 0 : (count == 2 ?  -GM.unit * 2 : -GM.unit * 3));
			box1 = new GameButton("box1", arrBoxSprite[1], null, BG.transform.position + new Vector3(offsetX, -GM.unit * 2, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 1);
			box1.ButtonTapEvent = BOX_CHOOSE_EVENT;
			// All three boxes share BOX_CHOOSE_EVENT; EventValue is what tells them apart.
			box1.EventValue = 1;
		}
		if(listNumberBox[1] > 0) {
			float offsetX = (count == 1 ? 0 : (count == 2 ? (listNumberBox[0] > 0 ? GM.unit * 2 : -GM.unit * 2) : 0));
			box2 = new GameButton("box2", arrBoxSprite[2], null, BG.transform.position + new Vector3(offsetX, -GM.unit * 2, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 1);
			box2.ButtonTapEvent = BOX_CHOOSE_EVENT;
			box2.EventValue = 2;
		}
		if(listNumberBox[2] > 0) {
			float offsetX = (count == 1 ? 0 : (count == 2 ?  GM.unit * 2 : GM.unit * 3));
			box3 = new GameButton("box3", arrDiaSprite[6], null, BG.transform.position + new Vector3(offsetX, -GM.unit * 2, -0.5f), new Vector3(GM.unit * 2, GM.unit * 2, 1), 1);
			box3.ButtonTapEvent = BOX_CHOOSE_EVENT;
			box3.EventValue = 3;
		}
	}

	public void Update() {
		// Holding A flags whatever event the next-level button carries, as if it were tapped,
		// before the buttons are updated.
		if(Input.GetKey(KeyCode.A) ) {
			nextLevelBtn.ButtonTapEvent.isHanddle = true;
		}
		if(nextLevelBtn != null) nextLevelBtn.Update();
		if(homeBtn != null) homeBtn.Update();
		if(faceBtn != null) faceBtn.Update();
		if(goShopBtn != null) goShopBtn.Update();
		if(box1 != null) box1.Update();
		if(box2 != null) box2.Update();
		if(box3 != null) box3.Update();
		// Only the private resume flag is reset here; the static events stay set.
		if(RESUME_EVENT.isHanddle || Event.STAGE_NEXT_LEVEL.isHanddle || Event.STAGE_LOSE_RESET.isHanddle) {
			RESUME_EVENT.isHanddle = false;
			Destroy();
		}
		// The static flag is reset before the scene load so it does not fire again.
		if(Event.STAGE_BACK_HOME.isHanddle) {
			Event.STAGE_BACK_HOME.isHanddle = false;
			SceneManager.LoadScene("MainMenu");
		}
		if(SHOPPING_EVENT.isHanddle) {
			SceneManager.LoadScene("Shop");
		}
		if(Event.SHOP_FACEBOOK_EVENT.isHanddle) {
			FB.ShareLink(new System.Uri("https://media.example/videos/guide/"), "", "", null, FBShareCallback);
			Event.SHOP_FACEBOOK_EVENT.isHanddle = false;
		}
		if(BOX_CHOOSE_EVENT.isHanddle) {
			Debug.Log("BOX ID "+BOX_CHOOSE_EVENT.type);
			GM.currentBox = BOX_CHOOSE_EVENT.type;
			// Choices 1, 2 and 3 map to item ids 102, 103 and 208. One item is used and progress
			// is saved before the menu closes.
			int idBox = (BOX_CHOOSE_EVENT.type == 1 ? 102 : (BOX_CHOOSE_EVENT.type == 2  ? 103 : (BOX_CHOOSE_EVENT.type == 3 ? 208 : 0)));
			ItemManager.UseItem(idBox, 1);
			Data.SaveData(false);
			BOX_CHOOSE_EVENT.isHanddle = false;
			// Raises STAGE_CHANGE_ITEM_BEFORE and lowers STAGE_USE_ITEM_BEFORE; Destroy lowers the
			// latter again.
			Event.STAGE_CHANGE_ITEM_BEFORE.isHanddle = true;
			Event.STAGE_USE_ITEM_BEFORE.isHanddle = false;
			Destroy();
		}

		// Stars show only on the complete dialog while it is open: the other menus have no star
		// sprites, and a closed one has no rank image.
		if(type != 2 || !isLive) {
			return;
		}
		// Elapsed milliseconds decide the stars: past 500 with rank at least 1 shows one, past
		// 1100 with at least 2 shows two, past 1900 with rank 3 shows three. The sound plays only
		// when rankIndex was one below, so with rank 2 at 1500 ms after one star, it plays and two
		// stars show. A frame that skips a step changes the sprite silently.
		if((int)(Time.timeSinceLevelLoad * 1000) - timeBegin > 1900 && GM.currentRank == 3) {
			if(rankIndex == 2) {
				auGotStar.Play();
			}
			rankIndex = 3;
			rank.changeSprite(rankSprite[3]);
		} else if((int)(Time.timeSinceLevelLoad * 1000) - timeBegin > 1100 && GM.currentRank >= 2) {
			if(rankIndex == 1) {
				auGotStar.Play();
			}
			rankIndex = 2;
			rank.changeSprite(rankSprite[2]);
		} else if((int)(Time.timeSinceLevelLoad * 1000) - timeBegin > 500 && GM.currentRank >= 1) {
			if(rankIndex == 0) {
				auGotStar.Play();
			}
			rankIndex = 1;
			rank.changeSprite(rankSprite[1]);
		}
	}

	public void FBShareCallback(IShareResult result) {
	}

	public void Destroy() {
		// Clears the shared STAGE_USE_ITEM_BEFORE flag and marks the menu closed before the
		// objects are torn down.
		Event.STAGE_USE_ITEM_BEFORE.isHanddle = false;
		isLive = false;
		MonoBehaviour.Destroy(BG);
		homeBtn.Destroy();
		if(nextLevelBtn != null) nextLevelBtn.Destroy();
		if(rank != null) rank.Destroy();
		rank = null;
		MonoBehaviour.Destroy(overlayBG);
		overlayBG = null;
		if(coinText != null) {
			coinText.Update("", Vector3.zero, 100, CustomText.LEFT);
		}
		if(totalText != null) {
			totalText.Update("", Vector3.zero, 100, CustomText.LEFT);
		}
		coinText = null;
		totalText = null;
		if(faceBtn != null) {
			faceBtn.Destroy();
		}
		faceBtn = null;
		if(box1 != null) {
			box1.Destroy();
		}
		if(box2 != null) {
			box2.Destroy();
		}
		if(box3 != null) {
			box3.Destroy();
		}
		box1 = null;
		box2 = null;
		box3 = null;
		if(goShopBtn != null) {
			goShopBtn.Destroy();
		}
		goShopBtn = null;
	}
}
