/*
 * Runs a scripted tutorial whose current step is the text shown in MSG: each step has a prompt in
 * msg_text, and each check compares MSG.text with those prompts. Public Do* methods show a prompt
 * and darken the blackFade overlay, while Update polls input for whichever prompt is showing and
 * clears it once the expected touch or click arrives. FixedUpdate watches Test2.death_count; at 2
 * it marks the level complete and schedules DoEndTutorial, which leads through DoShowVIP to the
 * final prompt, whose tap saves TutorialMode and loads the menu. A failure prompt instead reloads
 * the current scene on release.
 */
using UnityEngine;
using System;

public class TutorialController : MonoBehaviour {
	public enum TutorialState {
		SwipeToRotate
	}

	/// <summary>
	/// Assigned in Start, so it is null until this component's Start has run.
	/// </summary>
	public static TutorialController instance = null;

	public GUITexture blackFade;
	public GameObject GunControl;
	public Transform enemy1;
	public Transform enemy2;
	public GameObject _camRotation;
	public GUITexture TapToContinue;
	public GUIText MSG;
	public TutorialController.TutorialState _state;
	/// <summary>
	/// Prompts compared against MSG.text by Contains, so each prompt must stay distinct from the
	/// others.
	/// </summary>
	string[] msg_text;

	int fontSize;
	public AudioListener listener;
	bool islevelComplete;

	void Start () {
		this.fontSize = 65;
		// The integer division runs before FloorToInt, so at 1920x1080 the sizes are 124 and 70
		// and the smaller, 70, is used.
		this.MSG.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * fontSize / 1000), Mathf.FloorToInt(Screen.height * fontSize / 1000));
		instance = this;
		msg_text = new string[7];
		msg_text [0] = "Swipe Left and Right To Move Turret.";
		msg_text [1] = "Tap Shoot Button For Shooting.";
		msg_text [2] = "Tap Zoom Button For Zooming.";
		msg_text [3] = "Shoot the Enemy, Destroy Tower.";
		msg_text [4] = "Good Job Shooter, Tap To Move.";
		msg_text [5] = "Failed!!, Tap to try Again..";
		msg_text [6] = "Ranger, You have to protect this Vehicle..";
		// The car stays stopped until StartTutorial runs 1.5 s later, before the 2 s delayed fade
		// from black begins.
		RCCAICarController.isStop = true;
		iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
			"alpha", 0f, "time", 1.0f, "delay", 2.0f,"easetype",iTween.EaseType.linear));
		Invoke ("StartTutorial", 1.5f);
		SetToScaleController (TapToContinue);
		// PlayerPrefs.GetInt returns 0 for a missing key, so audio stays off until the key is set
		// to a nonzero value.
		if (PlayerPrefs.GetInt (MyEnums.Muzik) == 0) {
						listener.enabled = false;
				} else {
						listener.enabled = true;
				}
	}
	void StartTutorial()
	{
		RCCAICarController.isStop = false;
	}

	public void DoSwipeForRotate(){
		iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
			"alpha",0.25f, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
		MSG.text = msg_text[0];
	}

	public void DoTapForShoot(){
		GunControl.GetComponent<MouseLooking> ().enabled = false;
		MSG.text = msg_text[1];
		iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
			"alpha",0.25f, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
		// Slides the shoot button to x 0.86, where the touch check looks for it.
		iTween.MoveTo (InGameUI.instance.shootBTN.gameObject, iTween.Hash ("x", 0.86f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
	}
	public void DoTapForZoom(){
		GunControl.GetComponent<MouseLooking> ().enabled = false;
		MSG.text = msg_text[2];
		iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
			"alpha",0.25f, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (InGameUI.instance.zoomBTN.gameObject, iTween.Hash ("x", 0.86f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
	}
	
	public void DoShootEnemy(){
		GunControl.GetComponent<MouseLooking> ().enabled = false;
		MSG.text = msg_text[3];
		iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
			"alpha",0.25f, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
	}
	public void DoEndTutorial(){
		// Once the final prompt is shown, a later call only fades the overlay and leaves that
		// prompt in place.
		if (!MSG.text.Contains (msg_text[6])) {
						if (islevelComplete) {
				MSG.text = msg_text[4];
				RCCAICarController.isStop = true;
				_camRotation.SetActive(true);
				Invoke ("DoShowVIP",2.0f);
								
						} else {
								// Reached when no completion was recorded; the failure prompt
								// makes a mouse release reload the scene.
								RCCAICarController.isStop = true;
				MSG.text = msg_text [5];
								
						}
				}

		iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
			"alpha",0.25f, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
	}

	void ShowLCAD()
	{
		if (gameConfigs.mee != null) {
						gameConfigs.mee.runActions (gameConfigs.LEVELCOMPLETE_page,-1);
				}
	}
	/// <summary>
	/// Runs 2 s after a successful end and schedules the level-complete page 1.5 s later.
	/// </summary>
	public void DoShowVIP(){
		Invoke ("ShowLCAD", 1.5f);
		if (PlusButtonsAPIExample.mee != null) {
			PlusButtonsAPIExample.mee.ShoweButtons ();
				}
		MSG.text = msg_text [6];
		iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
			"alpha",0.15f, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
		// Moves the continue button to y 0.03, where the final prompt's release must land inside
		// its rectangle.
		iTween.MoveTo(TapToContinue.gameObject, iTween.Hash( 
			"y", 0.03f, "time", 0.5f, "delay", 0.5f,"easetype",iTween.EaseType.linear));
	}
	void CheckForTimeScale()
	{
		// Any held primary button clears the swipe prompt; no direction is checked.
		if (MSG.text.Contains(msg_text[0])   && Input.GetMouseButton(0)) {
				UnityEngine.Time.timeScale = 1f;
				MSG.text = string.Empty;
				iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
				"alpha", 0, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
		}
		if (MSG.text.Contains (msg_text [1])) {
						// Turns the gun toward the first enemy while the prompt is shown.
						iTween.LookUpdate (GunControl, enemy1.position, 2.0f);
						// Any touch phase inside the shoot button counts, unlike the zoom step,
						// which needs a touch that has just begun.
						for (int i =0; i<Input.touchCount; i++) {
								var rect = InGameUI.instance.shootBTN.GetScreenRect ();
								if (rect.Contains (Input.GetTouch (i).position)) {
										UnityEngine.Time.timeScale = 1f;
										MSG.text = string.Empty;
					iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
						"alpha", 0, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
										GunControl.GetComponent<MouseLooking> ().enabled = true;
										
								}		
								
						}	
		}
		if (MSG.text.Contains (msg_text[2])) {
			iTween.LookUpdate (GunControl, enemy1.position, 2.0f);
			for (int i =0; i<Input.touchCount; i++) {
				if(Input.GetTouch(i).phase==TouchPhase.Began){
						var rect = InGameUI.instance.zoomBTN.GetScreenRect ();
						if (rect.Contains (Input.GetTouch (i).position)) {
							UnityEngine.Time.timeScale = 1f;
							MSG.text = string.Empty;
							iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
							"alpha", 0, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
							GunControl.GetComponent<MouseLooking> ().enabled = true;
							
							}
					}		
					
				}	
		}
		// Same as the shoot step but aims at the second enemy.
		if (MSG.text.Contains (msg_text[3])) {
			iTween.LookUpdate (GunControl, enemy2.position, 2.0f);
			for (int i =0; i<Input.touchCount; i++) {
				var rect = InGameUI.instance.shootBTN.GetScreenRect ();
				if (rect.Contains (Input.GetTouch (i).position)) {
					UnityEngine.Time.timeScale = 1f;
					MSG.text = string.Empty;
					iTween.FadeTo(blackFade.gameObject, iTween.Hash( 
						"alpha", 0, "time", 0.1f, "delay", 0.0f,"easetype",iTween.EaseType.linear));
					GunControl.GetComponent<MouseLooking> ().enabled = true;
					
				}		
				
			}	
		}
		if (MSG.text.Contains (msg_text [5]) && Input.GetMouseButtonUp(0)) {
			Application.LoadLevel(Application.loadedLevelName);					
		}
		// The release must fall inside the continue button; releases elsewhere are ignored.
		if (MSG.text.Contains (msg_text [6]) && Input.GetMouseButtonUp(0)) {
			if (TapToContinue.GetScreenRect ().Contains (Input.mousePosition)) {
				// Saves the tutorial as done and restores normal time before leaving the scene.
				PlayerPrefs.SetInt(MyEnums.TutorialMode,1);
				Application.LoadLevel("Menu");
				UnityEngine.Time.timeScale = 1f;
			}
				}
	}
	// Update is called once per frame
	void Update () {								
		CheckForTimeScale ();
	}
	void FixedUpdate(){

		CheckForTutorialComplete ();
	}

	/// <summary>
	/// Resets the counter after scheduling, so each pair of deaths schedules DoEndTutorial only
	/// once.
	/// </summary>
	void CheckForTutorialComplete()
	{
		if (Test2.death_count == 2) {
			islevelComplete = true;	
						Invoke ("DoEndTutorial", 1.0f);
						Test2.death_count = 0;
		}
	}

	/// <summary>
	/// Keeps the texture's width and height but sets its inset origin to 0,0 before passing it to
	/// ScaleController.scaledRect.
	/// </summary>
	void SetToScaleController(GUITexture guiObject)
	{
		guiObject.pixelInset=ScaleController.scaledRect (0f,0f,guiObject.gameObject.GetComponent<GUITexture> ().pixelInset.width,guiObject.gameObject.GetComponent<GUITexture> ().pixelInset.height);
	}
}
