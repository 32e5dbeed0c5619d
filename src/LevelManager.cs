/*
 * Judges the end of a level and applies the outcome. CheckLF and CheckLC compare Test2.death_count
 * with the target LevelData holds for the level and route to LevelFail or LevelComplete.
 * LevelFail, and LevelComplete when no rate-us prompt is shown, set isgameResult, mute the in-game
 * audio, fill and slide in the result panel owned by InGameUI.instance, credit coins in
 * PlayerPrefs and schedule the ad page 2.5 s later. Completion also submits the score, raises
 * LevelUnlocked and grants one-time achievements with coin rewards. Update watches button releases
 * on Retry and Next to leave the scene through the Loading scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour
{

   
    public static LevelManager instance = null;
    public static int Level_number;
    public static int Level_Score;
    /// <summary>
    /// Maps level number (1 to 10) to the death_count needed to clear it; filled in Start.
    /// </summary>
    public Dictionary<int, int> LevelData;
    /// <summary>
    /// Set once a result is shown. It blocks further judging by CheckLF and CheckLC and blocks the
    /// pause button in InGameUI.
    /// </summary>
    public bool isgameResult;
    public AudioListener listener;
    public AudioSource GameResult;
    public AudioSource InGame;
    public AudioSource PlayerShoot;

    public GameObject RateMe;
    /// <summary>
    /// When true and the player has not rated, LevelComplete only slides RateMe in and leaves the
    /// result unset.
    /// </summary>
    public bool isShowingRateUS = false;
    void Start()
    {
        // Assigned in Start rather than Awake, so instance is null for any caller that runs before
        // this Start.
        instance = this;
        LevelData = new Dictionary<int, int>();
        SetLevelData();
        Level_Score = 0;
        // Level_number must be one of LevelData's keys (1 to 10) before CheckLF or CheckLC runs.
        // The dictionary indexer throws for any other value, including the 0 that GetInt returns
        // when the key is unset.
        Level_number = PlayerPrefs.GetInt(MyEnums.LEVEL_SELECTED);
        // A Muzik value of 0, which is also the default when the key is unset, turns the listener
        // off and so silences all audio.
        if (PlayerPrefs.GetInt(MyEnums.Muzik) == 0)
            listener.enabled = false;
        else
            listener.enabled = true;
    }

    public void CheckLF()
    {
        // Fails only while the target is still unmet. Level 5 needs 6: with 4 deaths it fails, and
        // with 6 it does nothing.
        if (Test2.death_count < LevelData[Level_number] && isgameResult == false)
        {
            LevelFail();
        }
    }
    public void CheckLC()
    {
        
        if (isgameResult == false)
        {
            // The target is inclusive: on level 5, exactly 6 completes and 5 fails.
            if (Test2.death_count >= LevelData[Level_number])
            {
                LevelComplete();
            }
            else
            {
                LevelFail();
            }
        }
    }

    void SHOW_LFAD()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
        }
        if (PlusButtonsAPIExample.mee)
        {
            PlusButtonsAPIExample.mee.ShoweButtons();
        }
    }

    public void LevelFail()
    {
        // The 2.5 s delay falls after the panel's last tween ends (1.75 + 0.5 = 2.25 s), so the ad
        // page opens over a finished panel.
        Invoke("SHOW_LFAD", 2.5f);
        // Nothing in this method checks for an earlier result. CheckLF and CheckLC check
        // isgameResult before calling it, and InGameUI's FixedUpdate relies on the bar width.
        isgameResult = true;
        GameResult.mute = false;
        InGame.mute = true;
        PlayerShoot.mute = true;
        InGameUI.instance.score.text = Level_Score.ToString();
        InGameUI.instance.bonus.text = "00";
        InGameUI.instance.total.text = Level_Score.ToString();

        int heldCoins = PlayerPrefs.GetInt(MyEnums.TotalCoins);
        
        // A failed level still pays its score, with no bonus: 250 points add 250 coins.
        PlayerPrefs.SetInt(MyEnums.TotalCoins, heldCoins + Level_Score);

        iTween.FadeTo(InGameUI.instance.bloodImage.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.1f, "delay", 1f, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.FadeTo(InGameUI.instance.faded.gameObject, iTween.Hash("alpha", 0.25f, "time", 0.1f, "delay", 1.5f, "easetype", iTween.EaseType.easeInOutExpo));
        iTween.FadeTo(InGameUI.instance.LevelFailBG.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.1f, "delay", 1.5f, "easetype", iTween.EaseType.easeInOutExpo));

        iTween.MoveTo(InGameUI.instance.LevelFailText.gameObject, iTween.Hash("x", 0.27f, "time", 0.5f, "delay", 1.75f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(InGameUI.instance.RetryBTN.gameObject, iTween.Hash("x", 0.62f, "time", 0.5f, "delay", 1.75f, "easetype", iTween.EaseType.linear));

        iTween.MoveTo(InGameUI.instance.score.gameObject, iTween.Hash("y", 0.53f, "time", 0.25f, "delay", 1.6f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(InGameUI.instance.bonus.gameObject, iTween.Hash("y", 0.47f, "time", 0.25f, "delay", 1.7f, "easetype", iTween.EaseType.linear));
        iTween.MoveTo(InGameUI.instance.total.gameObject, iTween.Hash("y", 0.41f, "time", 0.25f, "delay", 1.8f, "easetype", iTween.EaseType.linear));


    }

    void SHOW_LCAD()
    {
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
        }
        if (PlusButtonsAPIExample.mee)
        {
            PlusButtonsAPIExample.mee.ShoweButtons();
        }
    }
    public void LevelComplete()
    {
        Invoke("SHOW_LCAD", 2.5f);
        if (PlayGSHandler.Instance)
        {
            // Submitted before the rate-us branch, so the score is sent, and SHOW_LCAD scheduled,
            // even when the result panel is held back.
            PlayGSHandler.Instance.SubmitScore(long.Parse(Level_Score.ToString()));
        }
        if (isShowingRateUS == true && PlayerPrefs.GetInt(MyEnums.RateDone) != 1)
        {
            
            // In this branch isgameResult stays false and no coins are paid; only the RateMe panel
            // moves to y 0.
            iTween.MoveTo(RateMe, iTween.Hash("y", 0.0f, "time", 0.25f, "delay", 0.0f, "easetype", iTween.EaseType.linear));
        }
        else
        {
            isgameResult = true;
            GameResult.mute = false;
            InGame.mute = true;
            PlayerShoot.mute = true;
            InGameUI.instance.score.text = Level_Score.ToString();
            InGameUI.instance.bonus.text = "100";
            InGameUI.instance.total.text = (Level_Score + 100).ToString();

            int heldCoins = PlayerPrefs.GetInt(MyEnums.TotalCoins);

            // Completion pays the score plus the 100 bonus: 250 points credit 350 coins.
            PlayerPrefs.SetInt(MyEnums.TotalCoins, heldCoins + (Level_Score + 100));

            // This opens the level after this one; a replay of an earlier level relocks nothing.
            PlayerPrefs.SetInt(MyEnums.LevelUnlocked, Mathf.Max(PlayerPrefs.GetInt(MyEnums.LevelUnlocked), Level_number + 1));
            // A value of 3 means level 2 was just completed for the first time. The flag makes the
            // 1000-coin reward one-time.
            if(PlayerPrefs.GetInt(MyEnums.ACHV_1) != 1 && PlayerPrefs.GetInt(MyEnums.LevelUnlocked) == 3)
            {
                if (PlayGSHandler.Instance)
                {
                    // Each ACHV_n flag pairs with AchievementIDs[n-1], here and in the two blocks
                    // below.
                    PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[0]);
                }
                PlayerPrefs.SetInt(MyEnums.ACHV_1, 1);
                PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 1000);
                
            }
            // ACHV_6 and ACHV_10 share the condition LevelUnlocked == 8, so first reaching it
            // grants both in one call: 3000 + 6500 = 9500 coins on top of the level payout.
            if (PlayerPrefs.GetInt(MyEnums.ACHV_6) != 1 && PlayerPrefs.GetInt(MyEnums.LevelUnlocked) == 8)
            {
                if (PlayGSHandler.Instance)
                {
                    PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[5]);
                }
                PlayerPrefs.SetInt(MyEnums.ACHV_6, 1);
                PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 3000);
            }
            if (PlayerPrefs.GetInt(MyEnums.ACHV_10) != 1 && PlayerPrefs.GetInt(MyEnums.LevelUnlocked) == 8)
            {
                if (PlayGSHandler.Instance)
                {
                    PlayGSHandler.Instance.UnlockAchievement(PlayGSHandler.Instance.AchievementIDs[9]);
                }
                PlayerPrefs.SetInt(MyEnums.ACHV_10, 1);
                PlayerPrefs.SetInt(MyEnums.TotalCoins, PlayerPrefs.GetInt(MyEnums.TotalCoins) + 6500);
            }
            iTween.FadeTo(InGameUI.instance.faded.gameObject, iTween.Hash("alpha", 0.25f, "time", 0.1f, "delay", 1.5f, "easetype", iTween.EaseType.easeInOutExpo));
            iTween.FadeTo(InGameUI.instance.LevelCompleteBG.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.1f, "delay", 1.5f, "easetype", iTween.EaseType.easeInOutExpo));

            iTween.MoveTo(InGameUI.instance.LevelCompleteText.gameObject, iTween.Hash("x", 0.27f, "time", 0.5f, "delay", 1.75f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(InGameUI.instance.NextBTN.gameObject, iTween.Hash("x", 0.62f, "time", 0.5f, "delay", 1.75f, "easetype", iTween.EaseType.linear));

            iTween.MoveTo(InGameUI.instance.score.gameObject, iTween.Hash("y", 0.53f, "time", 0.25f, "delay", 1.6f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(InGameUI.instance.bonus.gameObject, iTween.Hash("y", 0.47f, "time", 0.25f, "delay", 1.7f, "easetype", iTween.EaseType.linear));
            iTween.MoveTo(InGameUI.instance.total.gameObject, iTween.Hash("y", 0.41f, "time", 0.25f, "delay", 1.8f, "easetype", iTween.EaseType.linear));

        }

        
    }

    // Update is called once per frame
    void Update()
    {
         // Taps are read when the mouse button is released, at that frame's mouse position.
         if (Input.GetMouseButtonUp(0))
         {
            CheckForTap(Input.mousePosition);
         }
    }

     void CheckForTap(Vector3 pos)
     {
        Rect retry = InGameUI.instance.RetryBTN.GetScreenRect();
        if (retry.Contains(pos))
        {
            // Retry does not reload this level. It sets WeaponUpgrade as the scene for the Loading
            // scene to open.
            Loading.loadlevelname = "WeaponUpgrade";

            Application.LoadLevel("Loading");

        }
        Rect next = InGameUI.instance.NextBTN.GetScreenRect();
        if (next.Contains(pos))
        {
            // Advances the saved selection and builds the scene name from it: 4 becomes 5, and
            // Loading opens Level5.
            PlayerPrefs.SetInt(MyEnums.LEVEL_SELECTED, PlayerPrefs.GetInt(MyEnums.LEVEL_SELECTED) + 1);
            Loading.loadlevelname = "Level" + PlayerPrefs.GetInt(MyEnums.LEVEL_SELECTED);
            Application.LoadLevel("Loading");
        }
     }

     /// <summary>
     /// Dictionary.Add throws on a duplicate key, so this runs once per LevelData instance, as
     /// Start does right after creating it. Targets do not rise steadily: level 6 needs 5 while
     /// level 5 needs 6.
     /// </summary>
     void SetLevelData()
     {
         LevelData.Add(1, 1);
         LevelData.Add(2, 2);
         LevelData.Add(3, 2);
         LevelData.Add(4, 3);
         LevelData.Add(5, 6);
         LevelData.Add(6, 5);
         LevelData.Add(7, 8);
         LevelData.Add(8, 8);
         LevelData.Add(9, 9);
         LevelData.Add(10, 15);
     }
}
