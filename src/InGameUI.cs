/*
 * Runs the in-game touch HUD. It scales each GUITexture to the screen, turns touches into
 * shooting, zoom and pause-menu actions, copies the static playerHealth into the health bar's
 * width, and plays the damage flash. Awake publishes the instance so LevelManager can fill in and
 * slide in the score texts and result panels held here. Each frame, Update sends new touches to
 * CheckForInput and treats ongoing touches on the shoot button as held fire. FixedUpdate redraws
 * the bar and starts LevelManager's fail path once health reaches zero. In the scene named
 * "Tutorial Scene" only the shoot and zoom buttons are scaled and handled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameUI: MonoBehaviour
{
    
   public GUITexture shootBTN;
   public GUITexture zoomBTN;
   public GUITexture bloodImage;
   public GUITexture LevelCompleteBG;
   public GUITexture LevelFailBG;
   public GUITexture NextBTN;
   public GUITexture RetryBTN;
   public GUITexture LevelFailText;
   public GUITexture LevelCompleteText;
   public GUITexture faded;
   public GUITexture pauseBG;
   public GUITexture pauseHome;
   public GUITexture pauseReset;
   public GUITexture pauseMoreGames;
   public GUITexture pauseClose;
   public GUITexture pauseBTN;
   public GUITexture healthBar ;
   public GUITexture Health;
   public GUITexture BloodDamage;

   /// <summary>
   /// Health is kept in the same units as the bar's pixel width. Start seeds it with the scaled
   /// full width and FixedUpdate writes it back as the bar width, so halving it halves the bar.
   /// </summary>
   public static float playerHealth;
   public GUIText score;
   public GUIText bonus;
   public GUIText total;
   private int fontSize;
   /// <summary>
   /// Flips between 1 and -1 on each zoom tap; -1 is the zoomed-in state.
   /// </summary>
   private int ZoomCount = 1;

   public static InGameUI instance = null;
   private void Awake()
   {
		// Assigned in Awake so it is ready for other scripts' Start and later calls; a second
		// InGameUI in the scene would replace it.
		instance = this;
   }
    void Start()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.INGAME_page);
        }
        if (PlusButtonsAPIExample.mee)
        {
            PlusButtonsAPIExample.mee.HideButtons();
        }
        // Shoot and zoom are scaled before the tutorial check because they are the only controls
        // handled in the tutorial scene; the texts and other textures keep their authored size
        // there.
        SetToScaleController(shootBTN);
        SetToScaleController(zoomBTN);
        if (Application.loadedLevelName == "Tutorial Scene")
        {
            return;
        }
		fontSize = 45;
		// Font size is 4.5% of the smaller screen side. On 1920x1080, 1920*45/1000 gives 86 and
		// 1080*45/1000 gives 48, so 48 is used; integer division already truncates before
		// FloorToInt.
		score.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * fontSize / 1000), Mathf.FloorToInt (Screen.height * fontSize / 1000));
		bonus.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * fontSize / 1000), Mathf.FloorToInt (Screen.height * fontSize / 1000));
		total.fontSize = Mathf.Min(Mathf.FloorToInt(Screen.width * fontSize / 1000), Mathf.FloorToInt (Screen.height * fontSize / 1000));
        SetToScaleController(bloodImage);
        SetToScaleController(LevelCompleteBG);
        SetToScaleController(LevelFailBG);
        SetToScaleController(NextBTN);
        SetToScaleController(RetryBTN);
        SetToScaleController(LevelFailText);
        SetToScaleController(LevelCompleteText);
        SetToScaleController(faded);
        SetToScaleController(pauseBG);
        SetToScaleController(pauseHome);
        SetToScaleController(pauseReset);
        SetToScaleController(pauseMoreGames);
        SetToScaleController(pauseClose);
        SetToScaleController(pauseBTN);
        SetToScaleController(Health);
        SetToScaleController(healthBar);
        SetToScaleController(BloodDamage);

        // Read after healthBar has been scaled, so full health equals the bar's on-screen width.
        playerHealth = healthBar.pixelInset.width;

        Debug.Log("PlayerHealth: " + playerHealth);
    }

    void FixedUpdate()
    {
        if (Application.loadedLevelName == "Tutorial Scene")
        {
            return;
        }
         if(playerHealth>0)
         {
          healthBar.pixelInset = new Rect(healthBar.pixelInset.x, healthBar.pixelInset.y,playerHealth,healthBar.pixelInset.height);
         }
         else
         {
             //Player Dies
             if(healthBar.pixelInset.width!=1)
             {
             // The bar's width doubles as a once-only flag. It is set to 1 just below, so
             // LevelFail runs on the first physics step at zero health and not on the steps after
             // it.
             LevelManager.instance.LevelFail();
             }
          healthBar.pixelInset = new Rect(healthBar.pixelInset.x, healthBar.pixelInset.y,1,healthBar.pixelInset.height);
         }
    }

    public void ShowDamageAnim()
    {
            
           // The flash raises alpha to 0.3 over 0.2 s and holds it. A second tween starting at 0.5
           // s then brings it back to 0 by 0.6 s.
           iTween.FadeTo(BloodDamage.gameObject, iTween.Hash("alpha", 0.3f, "time", 0.2f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
           iTween.FadeTo(BloodDamage.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.1f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
    }
    // Update is called once per frame
    void Update()
    {
         // Each touch is handled on its own, so several fingers can act in one frame.
         for (int i=0; i<Input.touchCount; i++)
        {
            if(Input.GetTouch(i).phase == TouchPhase.Began)
            {
               CheckForInput(Input.GetTouch(i).position); 

            }
            else
            {
               // Any phase after Began, including Ended, counts as holding. The flag is cleared,
               // then set again and Shoot called each frame only while this touch lies on the
               // shoot button. With several touches, the last one processed decides the flag.
               GunShooter.instance.Shooting =false;

                Rect shooting = shootBTN.GetScreenRect();
                if(shooting.Contains(Input.GetTouch(i).position))
                {
                    MouseLooking.is_swipe= false;
                    GunShooter.instance.Shooting =true;
                    GunShooter.instance.Shoot();
                    
                }
                else
                {
                GunShooter.instance.Shooting =false;
                
                }

            }
        }
    }

    /// <summary>
    /// Panel items slide in at 0.2 s steps. The last one ends at 0.9 s, so time is stopped only
    /// after every tween has finished.
    /// </summary>
    void PausePopUpIn()
    {
          iTween.FadeTo(faded.gameObject, iTween.Hash("alpha", 0.25f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseBG.gameObject, iTween.Hash("y", 0.40f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseHome.gameObject, iTween.Hash("y", 0.46f, "time", 0.1f, "delay", 0.2f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseReset.gameObject, iTween.Hash("y", 0.46f, "time", 0.1f, "delay", 0.4f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseMoreGames.gameObject, iTween.Hash("y", 0.46f, "time", 0.1f, "delay", 0.6f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseClose.gameObject, iTween.Hash("y", 0.62f, "time", 0.1f, "delay", 0.80f, "easetype", iTween.EaseType.linear));
          Invoke("SetTimeScale", 0.9f);
    }

    void PausePopUpOut()
    {
          // Time scale is restored first because it is global and would carry into the tweens
          // below and into any scene loaded right after; a stop still pending is cancelled.
          CancelInvoke("SetTimeScale");
          Time.timeScale = 1f;
          iTween.FadeTo(faded.gameObject, iTween.Hash("alpha", 0.0f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseBG.gameObject, iTween.Hash("y", 1f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseHome.gameObject, iTween.Hash("y", -1f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseReset.gameObject, iTween.Hash("y", -1f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseMoreGames.gameObject, iTween.Hash("y", -1f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
          iTween.MoveTo(pauseClose.gameObject, iTween.Hash("y", 1f, "time", 0.1f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
    }

    /// <summary>
    /// Reached through Invoke 0.9 s after PausePopUpIn. A timeScale of 0 freezes scaled-time
    /// updates game-wide until it is set back to 1.
    /// </summary>
    void SetTimeScale()
    {
         Debug.Log("TimeScale 0");
         Time.timeScale = 0f;
    }
    void ResetTimeScale()
    {
         Time.timeScale = 1f;
    }

    /// <summary>
    /// Tests the tap against each button rect in turn with no early exit, so a point inside
    /// overlapping rects fires every match. Shoot and zoom work in any scene; in the tutorial the
    /// method returns before the pause-menu buttons are checked.
    /// </summary>
    void CheckForInput(Vector2 pos)
    {
        Rect shooting = shootBTN.GetScreenRect();
        if(shooting.Contains(pos))
        {
            MouseLooking.is_swipe =false;
            GunShooter.instance.Shoot();
        }
        Rect zoom = zoomBTN.GetScreenRect();
        if (zoom.Contains(pos))
        {
            Debug.Log("Zoom Cam");
            // Starting from 1, the first tap gives -1 and 45 degrees, and the second gives 1 and
            // 60 degrees again.
            ZoomCount *= -1;
            if (ZoomCount == -1)
            {
                Camera.main.fieldOfView = 45;
            }
            else
            {
                Camera.main.fieldOfView = 60;
            }
        }
        if (Application.loadedLevelName == "Tutorial Scene")
        {

            return;
        }
        Rect pauseGame = pauseBTN.GetScreenRect();
        // Pausing is refused once LevelManager has decided the result, so the pause panel does not
        // open over the result screen.
        if (pauseGame.Contains(pos) && LevelManager.instance.isgameResult == false)
        {
            
            PausePopUpIn();
        }

        Rect resumeGame = pauseClose.GetScreenRect();
         if(resumeGame.Contains(pos))
         {
             PausePopUpOut();
         }
         Rect pauseReset1 = pauseReset.GetScreenRect();
         if(pauseReset1.Contains(pos))
         {
             PausePopUpOut();
             Application.LoadLevel(Application.loadedLevelName);
         }
        Rect pauseHome1 = pauseHome.GetScreenRect();
        if (pauseHome1.Contains(pos))
        {
            PausePopUpOut();
            SceneManager.LoadScene("Menu");
        }
        Rect pauseMoreGames1 = pauseMoreGames.GetScreenRect();
        if (pauseMoreGames1.Contains(pos))
        {
            Debug.Log("MoreGames");
            GameConfigs2015.moreGames();
        }
    }

    void SetToScaleController(GUITexture guiObject)
    {
        // Rebuilds the inset through ScaleController.scaledRect, passing origin 0,0 and the
        // texture's current width and height rather than the inset's own x and y.
        guiObject.pixelInset = ScaleController.scaledRect(0, 0, guiObject.gameObject.GetComponent <GUITexture>().pixelInset.width, guiObject.gameObject.GetComponent <GUITexture>().pixelInset.height);
    }
}
