/*
 * Runs the level-selection screen: on start it scales every GUITexture to the screen, dims or
 * clears the level locks from the saved unlock count, shows the saved coin total and applies the
 * saved music setting. Each frame it shows the hint for the current page and, on a mouse or touch
 * release, hit-tests the release point against each button. The value field ties paging to hints:
 * Next and Prev taps move it between 0 and -9, the level strip is tweened to x equal to it, and
 * its absolute value picks one of the ten hints.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

	public GUITexture BG,LevelSelectionBG,Next,Prev;
	public GUITexture[] LevelNumber;
	public GUITexture UpperBG,LowerBG,Setting,MoreGames,Store,Back,UnlockAllLevels;
	public GUITexture[] levels;
	public GameObject LEVEL_ROOT;
	public GUITexture[] Level_Lock;
	public GUIText coins,Hint;
	private string[] hint_msg;
	private int fontSize;
	public AudioListener listener;

	/// <summary>
	/// Page offset of the level strip, which CheckForTap keeps between 0 and -9; it is both the x
	/// position LEVEL_ROOT is tweened to and, negated, the hint index.
	/// </summary>
	public int value=0;

	// Use this for initialization
	void Start () {


		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.OTHER_page);

		if(PlusButtonsAPIExample.mee)
			PlusButtonsAPIExample.mee.HideButtons();

		fontSize =  45;

		// Integer division runs before FloorToInt, and the smaller side wins: on a 1920x1080
		// screen the width gives 86 and the height gives 48, so the text uses 48.
		coins.fontSize    = Mathf.Min( Mathf.FloorToInt(Screen.width*(fontSize)/1000), 
			                           Mathf.FloorToInt(Screen.height*(fontSize)/1000));

		Hint.fontSize    = Mathf.Min( Mathf.FloorToInt(Screen.width*(fontSize)/1000), 
			                          Mathf.FloorToInt(Screen.height*(fontSize)/1000));

		// Ten hints line up with the ten page offsets 0 to -9, so every value CheckForTap allows
		// has a hint.
		hint_msg = new string[10];

		hint_msg[0] =  "Hint: Eliminate Suicide Bomber.";
		hint_msg[1] =  "Hint: Eliminate Machine Gunners.";
		hint_msg[2] =  "Hint: Sniper Hiding in Building.";
		hint_msg[3] =  "Hint: Eliminate 2 Suicide Bombers.";
		hint_msg[4] =  "Hint: Kill Enemy mob, 5 Enemies.";
		hint_msg[5] =  "Hint: Kill Enemy Sitting in Jeep.";
		hint_msg[6] =  "Hint: Kill Multiple Enemies.";
		hint_msg[7] =  "Hint: Enemy Hiding in Building.";
		hint_msg[8] =  "Hint: Eliminate All targets blocking Road.";
		hint_msg[9] =  "Hint: Eliminate Maximum targets possible.";


		SetToScaleController (BG);
		SetToScaleController (LevelSelectionBG);
		SetToScaleController (Next);
		SetToScaleController (Prev);
		for(var i=0; i<LevelNumber.Length; i++) {
			SetToScaleController (LevelNumber[i]);
		}
		SetToScaleController (UpperBG);
		SetToScaleController (LowerBG);
		SetToScaleController (Setting);
		SetToScaleController (MoreGames);
		SetToScaleController (Store);
		SetToScaleController (Back);
		SetToScaleController (UnlockAllLevels);


		for(var i=0; i<levels.Length; i++) {
			SetToScaleController (levels[i]);
		}
		for(var i=0; i<Level_Lock.Length; i++) {
			SetToScaleController (Level_Lock[i]);
		}

		CheckForLevelStatus ();

		coins.text = PlayerPrefs.GetInt (MyEnums.TotalCoins).ToString ();


		// A saved music value of 0 disables this scene's listener; a missing key reads as 0, so
		// music stays off until a value is saved.
		if (PlayerPrefs.GetInt (MyEnums.Muzik) == 0) {
			listener.enabled = false;
		} else {
			listener.enabled = true;
		}
	
	}

	

	
	
	// Update is called once per frame
	void Update () 
	{  

		int tempInt = Mathf.Abs(value); 
		
		
		Hint.text = hint_msg[tempInt];




		if(Input.GetMouseButtonUp(0))
		{
			CheckForTap(Input.mousePosition);
		}
	
	}




	/// <summary>
	/// Checks for level status.
	/// </summary>
	void CheckForLevelStatus()
	{
		for(int i=0;i<Level_Lock.Length;i++)
		{
			// With LevelUnlocked at 3, locks 0 and 1 fade fully out and every lock from index 2 on
			// stays at half alpha.
			if(i< (PlayerPrefs.GetInt(MyEnums.LevelUnlocked)-1))
			{
				iTween.FadeTo(Level_Lock[i].gameObject,iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));// if level is unlocked the lock fades out
			}
			else
			{
				iTween.FadeTo(Level_Lock[i].gameObject,iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			}
		}
	}

	// When Difrent button is pressed they work according accordingly
	/// <summary>
	/// Checks for tap.
	/// </summary>
	/// <param name="pos">Position.</param>
	void CheckForTap( Vector2 pos)
	{
		if(UnlockAllLevels.GetScreenRect().Contains(pos))
		{
			Debug.Log("Unlock all levels");
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[3]);
		}

		// Next lowers value and Prev raises it, one page per tap, stopping at -9 and 0; each tap
		// tweens LEVEL_ROOT to the new x over half a second.
		if(Next.GetScreenRect().Contains(pos) && value!= -9) // for swipping the level 
		{
			value-=1;
			iTween.MoveTo(LEVEL_ROOT,iTween.Hash("x",value,"time",0.5f));
		}
		if(Prev.GetScreenRect().Contains(pos) && value!= 0)// for swiping the level
		{
			value+=1;
			iTween.MoveTo(LEVEL_ROOT,iTween.Hash("x",value,"time",0.5f));
		}
		if(Back.GetScreenRect().Contains(pos))// for goning back to menu
		{
			SceneManager.LoadScene("Menu");
		}
		if (Store.GetScreenRect ().Contains (pos)) {// for loading in store
			StorePage.Prev_Page = "LevelSelection";
			SceneManager.LoadScene ("Store");
		}
		for(int i=0;i<levels.Length;i++)// for entering in level
		{
			// Level i (0-based) opens only when the saved unlock count exceeds i, so a count of 3
			// allows the first three. LoadScene takes effect after this frame, so the level number
			// and the saved selection are both set before the next scene starts.
			if(levels[i].GetScreenRect().Contains(pos) && 	PlayerPrefs.GetInt(MyEnums.LevelUnlocked)> i) //when level is unlocked then only you can enter in the level
			{
				LevelManager.Level_number = i+1;
				SceneManager.LoadScene("WeaponUpgrade");
				PlayerPrefs.SetInt(MyEnums.LEVEL_SELECTED,i+1); // selecting the level based upon user's tap 

			}
		}

	}

	/// <summary>
	/// Passes a zero origin and the texture's current inset width and height to
	/// ScaleController.scaledRect and stores the returned rect; because the input is the current
	/// inset, a second call would start from the already-returned size.
	/// </summary>
	private void SetToScaleController(GUITexture guiObject)
	{

		guiObject.pixelInset = ScaleController.scaledRect(0.0f,0.0f, 
			                                               guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,
			                                               guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
	}
}
