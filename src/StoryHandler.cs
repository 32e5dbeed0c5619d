/*
 * Runs the story start screen. On first launch, Awake seeds default PlayerPrefs. Start notifies
 * the menu, button and sign-in helpers that exist, registers this object as instance, scales the
 * textures and applies the music setting. A tap on the skip button goes through the Loading scene
 * to the tutorial.
 */
using UnityEngine;

public class StoryHandler : MonoBehaviour {

	public GUITexture BG;

	public GUITexture Faded;

	public GUITexture story1;
	public GUITexture story2;

	public GUITexture story3;
	public GUITexture story4;

	public GUITexture SkipBTN;
	
	public GUITexture Title;
	public GUITexture TapToStart;
	public static StoryHandler instance = null;
	
	public AudioListener listener;

	void Awake () {

		// A value of -1 equals SleepTimeout.NeverSleep, which keeps the screen from dimming while
		// this runs.
		Screen.sleepTimeout = -1;

		// FirstTime is written last in this block, so the defaults are seeded only when the key is
		// missing. The defaults are the first gun owned, one level unlocked and music on.
		if (!PlayerPrefs.HasKey(MyEnums.FirstTime))
		{
			PlayerPrefs.SetInt(MyEnums.StoryMode, 0);

			PlayerPrefs.SetInt(MyEnums.TutorialMode, 0);

			PlayerPrefs.SetInt(MyEnums.gun1, 1);
			PlayerPrefs.SetInt(MyEnums.gun2, 0);
			PlayerPrefs.SetInt(MyEnums.gun3, 0);
			PlayerPrefs.SetInt(MyEnums.gun4, 0);
			PlayerPrefs.SetInt(MyEnums.gun5, 0);

			PlayerPrefs.SetInt(MyEnums.LevelUnlocked, 1);
			
			PlayerPrefs.SetInt(MyEnums.Muzik, 1);
			
			PlayerPrefs.SetInt(MyEnums.FirstTime, 1);
		}



	}

	void Start () {
		// Each helper is skipped when its static reference is null.
		if(gameConfigs.mee)
			gameConfigs.mee.runActions(gameConfigs.MENU_page,-1);
			
		if(PlusButtonsAPIExample.mee)
			PlusButtonsAPIExample.mee.ShoweButtons ();
		
		if(PlayGSHandler.Instance)
			PlayGSHandler.Instance.AuthenticatePlayer();
		
		// The instance is set in Start, so code that reads it earlier finds null.
		instance = this;

		SetToScaleController(BG);
		
		SetToScaleController(story1);
		SetToScaleController(story2);

		SetToScaleController(story3);
		SetToScaleController(story4);

		SetToScaleController(SkipBTN);
		
		SetToScaleController(Title);
		SetToScaleController(TapToStart);

		if(PlayerPrefs.GetInt(MyEnums.Muzik)==0)
        {
            listener.enabled=false;
        }
        else
        {
            listener.enabled=true;
        }
	}

	void Update (){

		if(Input.GetMouseButtonUp(0)){
			
			CheckForTap(Input.mousePosition);
		}

	}

	void CheckForTap(Vector3 pos){

		if(SkipBTN.GetScreenRect().Contains(pos))
		{
			// The target name is stored before the scene switch, so it is in place when the
			// Loading scene opens.
			Loading.loadlevelname = "Tutorial Scene";

			Application.LoadLevel("Loading");
		}

	}

	void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset = ScaleController.scaledRect(0,0,guiObject.gameObject.GetComponent<GUITexture>().pixelInset.width,guiObject.gameObject.GetComponent<GUITexture>().pixelInset.height);
	}
}
