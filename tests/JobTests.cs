/*
 * Each fact starts the program afresh through the Play base and drives it with host commands such
 * as tap, touch, swipe, hold, wait, load, call and set. It then checks the scene name, PlayerPrefs
 * values, component fields and the console text that Run returns. Waits on either side of a
 * deadline pin when a change happens: the loading fact checks at 4.9 seconds and again at 5.1.
 * Services such as billing, sign-in and links are checked only through the lines they print.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of shared/GAME.md, through the program as the host joins it.</summary>
public class JobTests : Play
{
    /// <summary>
    /// With no command run yet, the constructor's start leaves the Story scene and the first-launch
    /// defaults: gun1 1, gun2 0, LevelUnlocked 1 and Muzik 1.
    /// </summary>
    [Fact]
    public void FirstLaunchWritesDefaultsAndSkipLeadsToTheTutorial()
    {
        Assert.Equal("Story", Scene);
        Assert.Equal((1, 0, 1, 1), (Pref(MyEnums.gun1), Pref(MyEnums.gun2), Pref(MyEnums.LevelUnlocked), Pref(MyEnums.Muzik)));
        Run("tap SkipBTN");
        Assert.Equal("Loading", Scene);
        // 5.1 seconds covers the loading screen, which the next fact shows changing scene between
        // 4.9 and 5.1 seconds.
        Run("wait 5.1");
        Assert.Equal("Tutorial Scene", Scene);
    }

    [Fact]
    public void LoadingGrowsTheBarThenOpensTheNamedScene()
    {
        // The scene that Loading opens comes from this static field, so it is set before the load
        // command runs.
        Loading.loadlevelname = "Menu";
        Run("load Loading", "wait 1");
        // One second into the roughly five-second wait, the strip's width must lie between 40 and
        // 60.
        Assert.InRange(Get<GUITexture>("loadingStrip").pixelInset.width, 40, 60);
        Run("wait 3.9");
        Assert.Equal("Loading", Scene);
        Run("wait 0.2");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void TutorialHintsClearOnTheirInputAndTwoKillsLeadToTheMenu()
    {
        Run("tap SkipBTN", "wait 5.1");
        var msg = Get<GUIText>("MSG");
        // A call command runs a tutorial step directly, so its hint shows at once, and the input
        // that follows must blank the message.
        Run("call TutorialController DoSwipeForRotate");
        Assert.StartsWith("Swipe", msg.text);
        Run("swipe 20 0 0.2");
        Assert.Equal("", msg.text);
        Run("call TutorialController DoTapForShoot", "wait 8", "touch shootBTN");
        Assert.Equal("", msg.text);
        Run("call TutorialController DoTapForZoom", "wait 1", "touch zoomBTN");
        Assert.Equal(("", 45f), (msg.text, Camera.main.fieldOfView));
        // After the shot, 6.5 seconds pass before the praise text and 4 more before the text
        // starting with Ranger. A tap then returns to Menu with TutorialMode stored as 1.
        Run("call TutorialController DoShootEnemy", "wait 8", "touch shootBTN", "wait 6.5");
        Assert.StartsWith("Good Job", msg.text);
        Run("wait 4");
        Assert.StartsWith("Ranger", msg.text);
        Run("tap TapToContinue");
        Assert.Equal(("Menu", 1), (Scene, Pref(MyEnums.TutorialMode)));
    }

    [Fact]
    public void MenuButtonsReachTheirServicesAndPlayOpensLevelSelection()
    {
        var said = Run("load Menu", "wait 2.5", "tap NoAds", "tap RateUs", "tap MoreGames", "tap SignIn", "tap Leaderboard", "tap Achievement");
        Assert.Contains("GoogleIAB purchase of no_ads was not paid", said);
        Assert.Contains("Application.OpenURL https://play.google.com/", said);
        Assert.Contains("GameConfigs2015 more games", said);
        Assert.Contains("PlayGSHandler signed out", said);
        Assert.Contains("PlayGSHandler nobody is signed in", said);
        Run("tap PlayBTN");
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void LevelSelectionPagesAndAnOpenLevelLeadToTheWeaponScreen()
    {
        // Next slides LEVEL_ROOT to x = -1, one page over, compared to three decimal places after
        // the 0.6-second slide.
        Run("load LevelSelection", "tap Next", "wait 0.6");
        Assert.Equal(-1f, At("LEVEL_ROOT").x, 3);
        Assert.Equal("Hint: Eliminate Machine Gunners.", Get<GUIText>("Hint").text);
        // Only level 1 is unlocked on a fresh start, so tapping the second level keeps the scene.
        // Going back and tapping the first opens WeaponUpgrade with LEVEL_SELECTED 1.
        Run("tap levels[1]");
        Assert.Equal("LevelSelection", Scene);
        Run("tap Prev", "wait 0.6", "tap levels[0]");
        Assert.Equal(("WeaponUpgrade", 1), (Scene, Pref(MyEnums.LEVEL_SELECTED)));
    }

    [Fact]
    public void WeaponScreenBuysAGunThenPlaysTheLevelWithIt()
    {
        // 10001 coins end at 1 after buying gun 2, so the price is 10000. This also leaves the
        // one-coin margin that RuleTests shows a purchase needs.
        PlayerPrefs.SetInt(MyEnums.TotalCoins, 10001);
        Run("load LevelSelection", "tap levels[0]", "tap gunBTN[1]", "wait 0.2");
        var page = Get<UpgradePage>("UpgradePage");
        // gunBTN[1] selects weapon 2, so the buttons are zero-based and the weapons one-based. The
        // selected gun shows alpha 0.5 and the other 0, and an unowned gun shows the buy texture
        // with Locked enabled.
        Assert.Equal((2, 0.5f, 0f), (page.selected_weapon, page.gun[1].color.a, page.gun[0].color.a));
        Assert.Equal((true, "buyTEX"), (page.Locked.enabled, page.playBTN.texture.name));
        Run("tap playBTN", "wait 0.1");
        Assert.Equal(("PURCHASE SUCCESSFUL", 1, 1, false), (page.NEM.text, Pref(MyEnums.TotalCoins), Pref(MyEnums.gun2), page.Locked.enabled));
        // After loading Level1, the swipe and shot show GUN_ID 2 in use and a clone of the bullet2
        // prefab fired.
        Run("tap playBTN", "wait 5.1", "swipe 300 0 0.5", "touch shootBTN");
        Assert.Equal(("Level1", 2), (Scene, Pref(MyEnums.GUN_ID)));
        Assert.True(Exists("bullet2(Clone)"));
    }

    [Fact]
    public void StoreAsksBillingForEachSkuAndReturnsToItsOpener()
    {
        // Muzik 0 stores sound as off, which is why the store's listener is expected to be
        // disabled.
        PlayerPrefs.SetInt(MyEnums.Muzik, 0);
        Run("load Menu", "wait 2.5", "tap Store", "wait 0.02");
        Assert.Equal("Store", Scene);
        Assert.False(Get<AudioListener>("listener").enabled);
        // BTN0 to BTN3 map in order to the four SKUs checked below, and each is reported as not
        // paid.
        var said = Run("tap BTN0", "tap BTN1", "tap BTN2", "tap BTN3");
        foreach (var sku in new[] { "no_ads", "unlock_all_guns", "unlock_all_levels", "unlock_all_levels_and_guns" })
            Assert.Contains($"GoogleIAB purchase of {sku} was not paid", said);
        Run("tap BACK");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void HudShootsZoomsAndPausesTheGame()
    {
        Level(1);
        Run("touch zoomBTN");
        Assert.Equal(45f, Camera.main.fieldOfView);
        Run("touch zoomBTN", "touch pauseBTN", "wait 1");
        // The second zoom touch restores fieldOfView 60, and pausing sets timeScale to 0.
        Assert.Equal((60f, 0f), (Camera.main.fieldOfView, Time.timeScale));
        var enemy = At("LadyBomber");
        Run("wait 1");
        // With timeScale 0 the enemy's position is unchanged after a second. After closing, it
        // moves again and the pause panel is back at y = 1.
        Assert.Equal(enemy, At("LadyBomber"));
        Run("touch pauseClose", "wait 0.2");
        Assert.Equal((1f, 1f), (Time.timeScale, At("pauseClose").y));
        Assert.NotEqual(enemy, At("LadyBomber"));
        // A second pause, closed after 0.8 seconds, checks that a repeat cycle also restores
        // timeScale 1 and the panel's place.
        Run("touch pauseBTN", "wait 0.8", "touch pauseClose", "wait 1");
        Assert.Equal((1f, 1f), (Time.timeScale, At("pauseClose").y));
        var turret = Host.Find("turret").transform;
        // Holding shoot for 0.3 seconds must turn the turret about its local z axis.
        Run("hold shootBTN 0.3");
        Assert.NotEqual(0f, turret.localRotation.eulerAngles.z);
    }

    [Fact]
    public void ABulletKillsTheTargetAheadForScoreAndAKill()
    {
        Level(1);
        // One shot disables the bomber's Test2 at once and counts a suicide bomber. The body
        // remains until the 5.5-second wait, which ends with score 100 and one death.
        Run("touch shootBTN");
        Assert.False(Get<Test2>("LadyBomber").enabled);
        Assert.Equal(1, Pref(MyEnums.Suicide_Bomber_Count));
        Run("wait 5.5");
        Assert.False(Exists("LadyBomber"));
        Assert.Equal((100, 1), (LevelManager.Level_Score, Test2.death_count));
    }

    [Fact]
    public void EnemiesShootInRangeAndABomberAtTheVehicleFailsTheLevel()
    {
        Level(1);
        // Polls in 0.02-second steps, at most 1000 of them (20 seconds), until health first drops.
        // One hit takes it from 100 to 80.
        Run("set vehicle isStop false");
        for (int i = 0; i < 1000 && InGameUI.playerHealth == 100; i++)
            Run("wait 0.02");
        Assert.Equal(80f, InGameUI.playerHealth);
        Run("wait 0.2");
        // The blood overlay's alpha is checked to two decimals 0.2 seconds after the hit.
        Assert.Equal(0.3f, Get<GUITexture>("BloodDamage").color.a, 2);
        // Health 1000 keeps the player from dying during the 15-second wait. The level must then
        // end with the vehicle stopped.
        Run("set InGameUI playerHealth 1000", "wait 15");
        Assert.True(RCCAICarController.isStop);
        Assert.True(Get<LevelManager>("LevelManager").isgameResult);
    }

    [Fact]
    public void CompletingALevelPaysOpensTheNextAndNextLoadsIt()
    {
        Level(1);
        KillAhead();
        // With one kill, CheckLC pays 200 coins, unlocks level 2 and shows the total. Next then
        // loads Level2 through the 5.1-second loading screen.
        Run("call LevelManager CheckLC", "wait 2.5");
        Assert.Equal((200, 2), (Pref(MyEnums.TotalCoins), Pref(MyEnums.LevelUnlocked)));
        Assert.Equal("200", Get<GUIText>("total").text);
        Run("tap NextBTN", "wait 5.1");
        Assert.Equal(("Level2", 2), (Scene, Pref(MyEnums.LEVEL_SELECTED)));
        // Completing level 2 and then replaying level 1 leaves LevelUnlocked at 3, so an earlier
        // level does not lower progress.
        Run("call LevelManager LevelComplete");
        Level(1);
        Run("call LevelManager LevelComplete");
        Assert.Equal(3, Pref(MyEnums.LevelUnlocked));
    }

    [Fact]
    public void RatePopupPaysForStarsAndCloses()
    {
        Level(1);
        KillAhead();
        // With isShowingRateUS set, CheckLC brings the RateMe panel to y = 0 within 0.3 seconds.
        Run("set LevelManager isShowingRateUS true", "call LevelManager CheckLC", "wait 0.3");
        Assert.Equal(0f, At("RateMe").y);
        var said = Run("tap RateMe2_5Star", "tap RateMe1_SHARE", "tap RateMe_Close", "wait 0.3");
        Assert.Equal((5000, 1), (Pref(MyEnums.TotalCoins), Pref(MyEnums.RateDone)));
        Assert.Contains("GameConfigs2015 share", said);
        Assert.Equal(1f, At("RateMe").y);
    }

    [Fact]
    public void SwipeTurnsTheGunWithinItsClamp()
    {
        Level(1);
        var look = Get<MouseLooking>("gun");
        Run("swipe 100 0 0.5");
        // A 100-pixel swipe over half a second gives rotationX 1.4 * 26 = 36.4 and a world yaw
        // between 30 and 36.4. A 500-pixel swipe stops at the clamp of 90.
        Assert.Equal(1.4f * 26, look.rotationX, 2);
        Assert.InRange(Host.Find("gun").transform.rotation.eulerAngles.y, 30, 36.4f);
        Run("swipe 500 0 1");
        Assert.Equal(90f, look.rotationX);
    }

    [Fact]
    public void HitParticlesAndBodiesRemoveThemselves()
    {
        Level(1);
        Run("touch shootBTN");
        Assert.True(Exists("SomalianHit(Clone)"));
        // The hit particle is gone within 0.55 seconds, while the body stays about 5 seconds more.
        Run("wait 0.55");
        Assert.False(Exists("SomalianHit(Clone)"));
        Assert.True(Exists("LadyBomber"));
        Run("wait 5");
        Assert.False(Exists("LadyBomber"));
    }

    [Fact]
    public void TextureLoaderReportsTheImageSize()
    {
        var png = Path.GetTempFileName();
        // The written bytes must make the loader report 7x5, and a path that does not exist must
        // report failure.
        File.WriteAllBytes(png, new byte[] { 137, 80, 78, 71, 13, 10, 26, 10, 0, 0, 0, 13, 73, 72, 68, 82, 0, 0, 0, 7, 0, 0, 0, 5 });
        Assert.Contains("texture: 7x5", Run("texture file://" + png));
        Assert.Contains("texture: failed", Run("texture file://" + png + ".missing"));
    }
}
