/*
 * Drives the main menu: Start scales every GUITexture, shows the saved coins, slides the bar
 * buttons in, syncs the sound button and listener with the saved music flag, and counts menu
 * visits to pop up a share or offer panel. Update passes each mouse or touch release to
 * CheckForTap, which handles the popup controls first and, while isShare or isOffer is set,
 * ignores the main buttons. Panels are shown by tweening their root to y 0 and hidden by tweening
 * it to y 2.0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuScript : MonoBehaviour {

	public GUITexture BG,Title,UpperStrip,LowerStrip;
	public GUITexture PlayBTN,Leaderboard,Achievement,RateUs,NoAds,MoreGames,Settings,SignIn,Store;
	public GUIText coins;

	public GUITexture faded,	SettingBG,setting_close,setting_Sound;
	public GameObject SettingMenu,ShareMenu,OfferMenu;

	public GUITexture Button;
	public GUITexture ShareBtn,OfferBtn,SharePopup,OfferPopup;
	public GUITexture Offer_Faded,Offer_BG,Offer_Buy,Offer_Close;
	public GUITexture Share_faded,Share_BG,Share_FB,Share_Close,Share_Twitter;
	public AudioListener listener;
	private int fontSize;

	/// <summary>
	/// Set while the share or offer panel is open; each place that sets one flag clears the other,
	/// and CheckForTap stops before the main buttons while either is true.
	/// </summary>
	public bool isShare,isOffer;

	public Texture2D soundON,soundOFF;

	// Use this for initialization
	void Start () {

		if (gameConfigs.mee)
			gameConfigs.mee.runActions (gameConfigs.MENU_page);

		if (PlusButtonsAPIExample.mee)
			PlusButtonsAPIExample.mee.ShoweButtons ();

		// Same sizing as the level screen: the smaller of width and height times 45/1000, after
		// integer division.
		fontSize = 45;
		coins.fontSize    = Mathf.Min( Mathf.FloorToInt(Screen.width*(fontSize)/1000), 
			                           Mathf.FloorToInt(Screen.height*(fontSize)/1000));

		SetToScaleController (BG);
		SetToScaleController (Title);
		SetToScaleController (UpperStrip);
		SetToScaleController (LowerStrip);
		

		SetToScaleController (PlayBTN);
		SetToScaleController (Leaderboard);
		SetToScaleController (Achievement);
		SetToScaleController (RateUs);
		SetToScaleController (NoAds);
		SetToScaleController (MoreGames);
		SetToScaleController (Settings);
		SetToScaleController (SignIn);
		SetToScaleController (Store);

		SetToScaleController (faded);
		SetToScaleController (SettingBG);
		SetToScaleController (setting_close);
		SetToScaleController (setting_Sound);

		SetToScaleController (Button);
		SetToScaleController (ShareBtn);
		SetToScaleController (OfferBtn);
		SetToScaleController (SharePopup);
		SetToScaleController (OfferPopup);
		SetToScaleController (Offer_Faded);
		SetToScaleController (Offer_BG);
		SetToScaleController (Offer_Buy);
		SetToScaleController (Offer_Close);
		SetToScaleController (Share_faded);
		SetToScaleController (Share_BG);
		SetToScaleController (Share_FB);
		SetToScaleController (Share_Twitter);

		SetToScaleController (Share_Close);
		coins.text = PlayerPrefs.GetInt (MyEnums.TotalCoins).ToString ();

	

		MenuPageIn ();

		CheckForMuzikBTN ();

		CheckForMenuCount ();
	}

	private void CheckForMenuCount()
	{
		// A missing key starts the count at 1; otherwise each menu load adds 1.
		if (!PlayerPrefs.HasKey (MyEnums.MenuCount))
			PlayerPrefs.SetInt (MyEnums.MenuCount, 1);
		else
			PlayerPrefs.SetInt (MyEnums.MenuCount, PlayerPrefs.GetInt (MyEnums.MenuCount) + 1);

		// Every fourth visit opens the share panel. A visit divisible by both, such as 20, opens
		// share and then skips the offer because isShare is now true, while visits 5 or 10 open
		// the offer.
		if ((PlayerPrefs.GetInt (MyEnums.MenuCount) % 4 ) == 0 && isOffer == false) {

			isShare = true;
			isOffer = false;
			iTween.MoveTo (ShareMenu, iTween.Hash ("y", 0.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		}
		if ((PlayerPrefs.GetInt (MyEnums.MenuCount) % 5 == 0) && isShare == false) {
			isOffer = true;
			isShare = false;
			iTween.MoveTo (OfferMenu, iTween.Hash ("y", 0.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		}

	}

	/// <summary>
	/// Staggers the entry tweens: top-bar items rise to about y 0.92 between 0 and 0.9 s, the title
	/// fades to half alpha, and the bottom buttons settle at y 0 between 1.0 and 1.9 s.
	/// </summary>
	private void MenuPageIn()
	{
		iTween.MoveTo (SignIn.gameObject, iTween.Hash ("y", 0.923f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (Leaderboard.gameObject, iTween.Hash ("y", 0.92f, "time", 0.5f, "delay", 0.2f, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (Achievement.gameObject, iTween.Hash ("y", 0.92f, "time", 0.5f, "delay", 0.4f, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (coins.gameObject, iTween.Hash ("y", 0.96f, "time", 0.5f, "delay", 0.6f, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (Store.gameObject, iTween.Hash ("y", 0.938f, "time", 0.5f, "delay", 0.9f, "easetype", iTween.EaseType.easeInOutQuad));

		iTween.FadeTo (Title.gameObject, iTween.Hash ("alpha", 0.5f, "time", 1.0f, "delay", 0.5f, "easetype", iTween.EaseType.linear));

		iTween.MoveTo (Settings.gameObject, iTween.Hash ("y", 0, "time", 0.5f, "delay", 1, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (NoAds.gameObject, iTween.Hash ("y", 0, "time", 0.5f, "delay", 1.2f, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (PlayBTN.gameObject, iTween.Hash ("y", 0, "time", 0.5f, "delay", 1.4f, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (RateUs.gameObject, iTween.Hash ("y", 0, "time", 0.5f, "delay", 1.6f, "easetype", iTween.EaseType.easeInOutQuad));
		iTween.MoveTo (MoreGames.gameObject, iTween.Hash ("y", 0, "time", 0.5f, "delay", 1.9f, "easetype", iTween.EaseType.easeInOutQuad));
	}

	
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonUp (0)) {
			CheckForTap(Input.mousePosition);
		}
	
	}

	void CheckForTap(Vector2 pos)
	{

		// The share and offer tabs swap panels: the other panel is sent to y 2.0 and its flag
		// cleared.
		if (ShareBtn.GetScreenRect ().Contains (pos)) {
			isShare = true;
			isOffer = false;
			iTween.MoveTo (OfferMenu, iTween.Hash ("y", 2.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (ShareMenu, iTween.Hash ("y", 0.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		}
		if (OfferBtn.GetScreenRect ().Contains (pos)) {
			isOffer = true;
			isShare = false;
			iTween.MoveTo (ShareMenu, iTween.Hash ("y", 2.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
			iTween.MoveTo (OfferMenu, iTween.Hash ("y", 0.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		}

		// The offer purchase, close and share actions are tested before the popup guard, so they
		// respond whenever their rects are hit.
		if (Offer_Buy.GetScreenRect ().Contains (pos)) {
			Debug.Log ("OFFER");
			GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [1]);
		}

		if (Offer_Close.GetScreenRect ().Contains (pos)) {
			iTween.MoveTo (OfferMenu, iTween.Hash ("y", 2.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
			isOffer = false;
		}

		if (Share_Close.GetScreenRect ().Contains (pos)) {
			iTween.MoveTo (ShareMenu, iTween.Hash ("y", 2.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
			isShare = false;
		}


		if (Share_FB.GetScreenRect ().Contains (pos)) {

			GameConfigs2015.share();
		}
		if (Share_Twitter.GetScreenRect ().Contains (pos)) {
			GameConfigs2015.share();
		}

		// While a popup is open, taps are dropped here so buttons lying under the panel do not
		// fire.
		if (isOffer || isShare)
			return;


		if (PlayBTN.GetScreenRect ().Contains (pos)) {
			SceneManager.LoadScene ("LevelSelection");
		}
		// LoadScene switches at the end of the frame, so Prev_Page is still set before the store
		// scene starts.
		if (Store.GetScreenRect ().Contains (pos)) {
			SceneManager.LoadScene ("Store");
			StorePage.Prev_Page = "Menu";
		}
		// The settings panel has no flag, so the popup guard does not cover it; its close and
		// sound buttons are tested by screen rect like any other button.
		if (Settings.GetScreenRect ().Contains (pos)) {
			iTween.MoveTo (SettingMenu, iTween.Hash ("y", 0.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		}

		if (setting_close.GetScreenRect ().Contains (pos)) {
			iTween.MoveTo (SettingMenu, iTween.Hash ("y", 2.0f, "time", 0.5f, "delay", 0, "easetype", iTween.EaseType.linear));
		}
		if (setting_Sound.GetScreenRect ().Contains (pos)) {
			// Flips the saved flag between 0 and 1; any value other than 0 becomes 0.
			if (PlayerPrefs.GetInt (MyEnums.Muzik) == 0)
				PlayerPrefs.SetInt (MyEnums.Muzik, 1);
			else
				PlayerPrefs.SetInt (MyEnums.Muzik, 0);

			CheckForMuzikBTN ();
		}

		if (NoAds.GetScreenRect ().Contains (pos)) {
			GoogleIAB.purchaseProduct (OBMENOInApps.Instance.allSkus [0]);
		}
		if (RateUs.GetScreenRect ().Contains (pos)) {
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.ralvitro.assaultforceshooter&hl=en");
		}

		if (MoreGames.GetScreenRect ().Contains (pos)) {
			GameConfigs2015.moreGames();

		}

		// Play Games actions run only when PlayGSHandler.Instance is present.
		if (SignIn.GetScreenRect ().Contains (pos) && PlayGSHandler.Instance) {
			
			PlayGSHandler.Instance.SignInOut();
		}

		if (Leaderboard.GetScreenRect ().Contains (pos) && PlayGSHandler.Instance) {
			PlayGSHandler.Instance.ShowLeaderBoard();
		}

		if (Achievement.GetScreenRect ().Contains (pos) && PlayGSHandler.Instance) {
			PlayGSHandler.Instance.ShowAchievements();
		}

	}

	/// <summary>
	/// The sound button shows the on texture only for exactly 1, while the listener is disabled
	/// only for 0; a missing key reads as 0, so both start off.
	/// </summary>
	private void CheckForMuzikBTN()
	{
		if (PlayerPrefs.GetInt (MyEnums.Muzik) == 1) {
			setting_Sound.texture = soundON;
		} else {
			setting_Sound.texture = soundOFF;
		}



		if (PlayerPrefs.GetInt (MyEnums.Muzik) == 0) {
			listener.enabled = false;
		} else {
			listener.enabled = true;
		}
	}

	/// <summary>
	/// Same scaling helper as the other screens: a zero origin plus the current inset size go
	/// through ScaleController.scaledRect.
	/// </summary>
	private void SetToScaleController(GUITexture guiObject)
	{
		
		guiObject.pixelInset = ScaleController.scaledRect(0.0f,0.0f, 
		                                                  guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,
		                                                  guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
	}
}
