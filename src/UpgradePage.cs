/*
 * Runs the weapon selection screen. Start scales the GUI textures, sizes the labels, restores the
 * coin count and audio setting from PlayerPrefs, and highlights the first weapon. Update turns
 * each released mouse button into a tap, and CheckForTap tests that tap against every button rect.
 * Weapon buttons change selected_weapon. The play button passes selected_weapon to CheckForLevel,
 * which either starts the chosen level through the Loading scene or spends coins to unlock the
 * weapon. FixedUpdate keeps the lock overlay and the play button texture in step with the stored
 * unlock flag of the selected weapon. PlayerPrefs and a few static fields of other classes are the
 * state this page shares with the rest of the game.
 */
using UnityEngine;

public class UpgradePage : MonoBehaviour {
	public GUITexture BG;
	public GUITexture Setting;
	public GUITexture LowerStrip;
	public GUITexture UpperStrip;
	public GUITexture MoreGames;
	public GUITexture Store;
	public GUITexture UpgradePopup;
	public GUITexture UnlockAllGuns;
	/// <summary>
	/// gun, gunInfo and gunBTN are parallel arrays indexed by weapon number minus one. Start walks
	/// gun.Length entries of all three, and CheckForTap reads indices 0 to 4 directly, so each
	/// array needs at least five entries.
	/// </summary>
	public GUITexture[] gun;
	public GUITexture[] gunInfo;
	public GUITexture[] gunBTN;
	public GUITexture playBTN;
	public GUITexture Back;
	public GUITexture Locked;
	public GUIText NEM;
	public GUIText coins;
	public GUIText hint;

	public AudioListener listener;
	
	/// <summary>
	/// Font size in thousandths of the smaller screen dimension, used for both labels in Start.
	/// </summary>
	private int fontSize = 45;

	public Texture2D playTEX;
	public Texture2D buyTEX;

	/// <summary>
	/// 1-based weapon number from 1 to 5, while the arrays are 0-based. Start replaces a value of 0
	/// with 1; a nonzero value set in the Inspector skips that first highlight. CheckWeaponStatus
	/// and CheckForLevel do nothing for values outside 1 to 5.
	/// </summary>
	public int selected_weapon = 0;

	void Start () {
		// Both calls are guarded by checks on the static references, so the page still starts when
		// those objects are absent from the scene.
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.OTHER_page,-1);

		if(PlusButtonsAPIExample.mee)
			PlusButtonsAPIExample.mee.HideButtons();

		//settingUPGUI ---------------------------------------
		fontSize = 45;
		// The multiply and divide are integer arithmetic, so the value is already truncated before
		// the float cast. For a 1280x720 screen: 1280*45/1000 = 57 and 720*45/1000 = 32, so the
		// size is 32.
		coins.fontSize = Mathf.Min(Mathf.FloorToInt((float)((Screen.width*fontSize)/1000)),Mathf.FloorToInt((float)((Screen.height*fontSize)/1000)));
		// Same formula as coins, so both labels always share one size.
		hint.fontSize = Mathf.Min(Mathf.FloorToInt((float)((Screen.width*fontSize)/1000)),Mathf.FloorToInt((float)((Screen.height*fontSize)/1000)));

		// Each element is rescaled once here, before any tap can test its screen rect.
		SetToScaleController(BG);
		SetToScaleController(Setting);
		SetToScaleController(LowerStrip);
		SetToScaleController(UpperStrip);
		SetToScaleController(MoreGames);
		SetToScaleController(Store);
		SetToScaleController(UpgradePopup);
		SetToScaleController(playBTN);
		SetToScaleController(Back);
		SetToScaleController(Locked);
		SetToScaleController(UnlockAllGuns);
		
		// The loop bound comes from gun alone, so gunInfo and gunBTN must be at least as long or
		// indexing fails.
		for(int i=0;i<gun.Length;i++)
		{
			SetToScaleController(gun[i]);
			SetToScaleController(gunInfo[i]);
			SetToScaleController(gunBTN[i]);
		}

		// Shows weapon 1 at half alpha. The other entries keep whatever alpha the scene gives them
		// until a weapon button is tapped.
		if(selected_weapon == 0)
		{
			selected_weapon = 1;
			iTween.FadeTo(gunInfo[0].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[0].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
		}
		//---------------------------------------------

		coins.text = PlayerPrefs.GetInt(MyEnums.TotalCoins).ToString();

		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the listener starts
		// disabled until Muzik is stored as a nonzero value.
		if(PlayerPrefs.GetInt(MyEnums.Muzik) == 0)
			listener.enabled = false;
		else
			listener.enabled = true;
	}

	void Update () {

		//Input handling
		if(Input.GetMouseButtonUp(0))
		{
			// Only the release of the primary button counts, so one press gives exactly one tap.
			CheckForTap(Input.mousePosition);
		}
	}

	void FixedUpdate()
	{
		// Runs every physics step. A purchase written to PlayerPrefs by CheckForLevel therefore
		// shows on screen within one step, with no extra call.
		CheckWeaponStatus();
	}

	//Weapon Status Checker------------
	void CheckWeaponStatus()
	{
		// Weapon 1 has no stored flag and is always shown unlocked. For weapons 2 to 5, a flag of
		// 0 shows the lock overlay and the buy texture, and 0 is also what a missing key returns.
		// Any other value shows the play texture.
		switch(selected_weapon)
		{
		case 1:
			Locked.enabled = false;
			playBTN.texture = playTEX;
			break;
		case 2:
			if(PlayerPrefs.GetInt(MyEnums.gun2) == 0)
			{
				Locked.enabled = true;
				playBTN.texture = buyTEX;
			}
			else
			{
				Locked.enabled = false;
				playBTN.texture = playTEX;
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt(MyEnums.gun3) == 0)
			{
				Locked.enabled = true;
				playBTN.texture = buyTEX;
			}
			else
			{
				Locked.enabled = false;
				playBTN.texture = playTEX;
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt(MyEnums.gun4) == 0)
			{
				Locked.enabled = true;
				playBTN.texture = buyTEX;
			}
			else
			{
				Locked.enabled = false;
				playBTN.texture = playTEX;
			}
			break;
		case 5:
			if(PlayerPrefs.GetInt(MyEnums.gun5) == 0)
			{
				Locked.enabled = true;
				playBTN.texture = buyTEX;
			}
			else
			{
				Locked.enabled = false;
				playBTN.texture = playTEX;
			}
			break;
		}
	}

	//Function for start or store button-------
	void CheckForLevel(int weapon_id,int level_id)
	{
		// Weapon 1 always starts the level. For weapons 2 to 5, a stored flag of exactly 1 starts
		// the level; otherwise the tap is a purchase attempt priced at 10000, 50000, 250000 or
		// 500000 coins. A purchase only unlocks the weapon and shows a message, so the player taps
		// play again to start.
		switch(weapon_id)
		{
		case 1:
			// GUN_ID is written before the scene change so later scenes can read the chosen
			// weapon. The target scene name is handed over through the static
			// Loading.loadlevelname before the Loading scene is opened. For example, level_id 3
			// gives "Level3".
			PlayerPrefs.SetInt(MyEnums.GUN_ID,weapon_id);
			Loading.loadlevelname = "Level" + level_id;
			Application.LoadLevel("Loading");
			break;
		case 2:
			if(PlayerPrefs.GetInt(MyEnums.gun2) == 1)
			{
				PlayerPrefs.SetInt(MyEnums.GUN_ID,weapon_id);
				Loading.loadlevelname = "Level" + level_id;
				Application.LoadLevel("Loading");
			}
			else
			{
				// The balance must be strictly greater than the price, so a balance of exactly
				// 10000 takes the NOT ENOUGH MONEY branch. With 12000 coins the purchase leaves
				// 2000, and gun2 becomes 1.
				if(PlayerPrefs.GetInt(MyEnums.TotalCoins) > 10000)
				{
					PlayerPrefs.SetInt(MyEnums.TotalCoins,PlayerPrefs.GetInt(MyEnums.TotalCoins)-10000);
					PlayerPrefs.SetInt(MyEnums.gun2,1);
					NEM.text = "PURCHASE SUCCESSFUL";
					// NEM slides to y 0.38 over half a second. After a 2 second delay it moves to
					// y 2.0, beyond the top of the viewport, so the message takes itself off
					// screen without any further call.
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
				else
				{
					NEM.text = "NOT ENOUGH MONEY";
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt(MyEnums.gun3) == 1)
			{
				PlayerPrefs.SetInt(MyEnums.GUN_ID,weapon_id);
				Loading.loadlevelname = "Level" + level_id;
				Application.LoadLevel("Loading");
			}
			else
			{
				// Same flow as weapon 2 with a price of 50000. For example, 60000 coins leave
				// 10000 and set gun3 to 1.
				if(PlayerPrefs.GetInt(MyEnums.TotalCoins) > 50000)
				{
					PlayerPrefs.SetInt(MyEnums.TotalCoins,PlayerPrefs.GetInt(MyEnums.TotalCoins)-50000);
					PlayerPrefs.SetInt(MyEnums.gun3,1);
					NEM.text = "PURCHASE SUCCESSFUL";
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
				else
				{
					NEM.text = "NOT ENOUGH MONEY";
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt(MyEnums.gun4) == 1)
			{
				PlayerPrefs.SetInt(MyEnums.GUN_ID,weapon_id);
				Loading.loadlevelname = "Level" + level_id;
				Application.LoadLevel("Loading");
			}
			else
			{
				// Price of 250000 with the same strict test. A balance of 250001 leaves 1 coin.
				if(PlayerPrefs.GetInt(MyEnums.TotalCoins) > 250000)
				{
					PlayerPrefs.SetInt(MyEnums.TotalCoins,PlayerPrefs.GetInt(MyEnums.TotalCoins)-250000);
					PlayerPrefs.SetInt(MyEnums.gun4,1);
					NEM.text = "PURCHASE SUCCESSFUL";
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
				else
				{
					NEM.text = "NOT ENOUGH MONEY";
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
			}
			break;
		case 5:
			if(PlayerPrefs.GetInt(MyEnums.gun5) == 1)
			{
				PlayerPrefs.SetInt(MyEnums.GUN_ID,weapon_id);
				Loading.loadlevelname = "Level" + level_id;
				Application.LoadLevel("Loading");
			}
			else
			{
				// Price of 500000. This is the last case, so a selected_weapon above 5 reaches
				// neither a level load nor a purchase.
				if(PlayerPrefs.GetInt(MyEnums.TotalCoins) > 500000)
				{
					PlayerPrefs.SetInt(MyEnums.TotalCoins,PlayerPrefs.GetInt(MyEnums.TotalCoins)-500000);
					PlayerPrefs.SetInt(MyEnums.gun5,1);
					NEM.text = "PURCHASE SUCCESSFUL";
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
				else
				{
					NEM.text = "NOT ENOUGH MONEY";
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",0.38f,"time",0.5f, "delay",0.0f,"easetype",iTween.EaseType.linear));
					iTween.MoveTo(NEM.gameObject,iTween.Hash ("y",2.0f,"time",0.5f, "delay",2.0f,"easetype",iTween.EaseType.linear));
				}
			}
			break;
		}
	}

	//function for retrieving positions or input---------
	void CheckForTap(Vector3 pos)
	{
		// Each button is tested in its own if, not else-if, so a point inside several rects
		// triggers every matching action in this order.
		if(playBTN.GetScreenRect().Contains(pos))
		{
			Debug.Log("Selected Weapon: " + selected_weapon);
			// The level number comes from the static LevelManager.Level_number, set outside this
			// page.
			CheckForLevel(selected_weapon,LevelManager.Level_number);
		}

		if(UnlockAllGuns.GetScreenRect().Contains(pos))
		{
			Debug.Log("Unlock all guns...");
			// Starts a store purchase for the third SKU in allSkus; this method neither waits for
			// nor handles the result.
			GoogleIAB.purchaseProduct(OBMENOInApps.Instance.allSkus[2]);
		}

		if(Back.GetScreenRect().Contains(pos))
		{
			Application.LoadLevel("LevelSelection");
		}

		if(Store.GetScreenRect().Contains(pos))
		{
			// Prev_Page must be set before the scene change so the store page can read which page
			// opened it.
			StorePage.Prev_Page = "WeaponUpgrade";
			Application.LoadLevel("Store");
		}

		// Each weapon button stores its array index plus one. It fades the matching gun and
		// gunInfo to half alpha over 0.1 s and fades the other four pairs to zero, so only the
		// chosen weapon stays visible.
		if(gunBTN[0].GetScreenRect().Contains(pos))
		{
			selected_weapon = 1;
			iTween.FadeTo(gunInfo[0].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[0].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
		}
		// Second button: index 1 becomes weapon 2.
		if(gunBTN[1].GetScreenRect().Contains(pos))
		{
			selected_weapon = 2;
			iTween.FadeTo(gunInfo[1].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[1].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
		}
		// Third button: index 2 becomes weapon 3.
		if(gunBTN[2].GetScreenRect().Contains(pos))
		{
			selected_weapon = 3;
			iTween.FadeTo(gunInfo[2].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[2].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
		}
		// Fourth button: index 3 becomes weapon 4.
		if(gunBTN[3].GetScreenRect().Contains(pos))
		{
			selected_weapon = 4;
			iTween.FadeTo(gunInfo[3].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[3].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[4].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
		}
		// Fifth button: index 4 becomes weapon 5, the highest number CheckWeaponStatus and
		// CheckForLevel handle.
		if(gunBTN[4].GetScreenRect().Contains(pos))
		{
			selected_weapon = 5;
			iTween.FadeTo(gunInfo[4].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[4].gameObject, iTween.Hash("alpha",0.5f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[1].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[2].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[3].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gunInfo[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
			iTween.FadeTo(gun[0].gameObject, iTween.Hash("alpha",0.0f,"time",0.1f,"delay",0.0f,"easetype",iTween.EaseType.linear));
		}
	}

	//Function to set GUIObject to Scale--------------
	void SetToScaleController(GUITexture guiObject)
	{
		// Keeps only the current width and height of the inset and passes 0,0 as the position to
		// ScaleController.scaledRect, so any x and y offset set in the scene is replaced by what
		// scaledRect returns.
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
	}
	//---------------------------------------------
}
