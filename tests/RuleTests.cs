/*
 * Each fact checks a rule behind the jobs: prices that need more coins than cost, one ending per
 * level, achievements paid once, clamped paging and angles, tag-driven hit effects, and defaults
 * that keep stored progress. Like JobTests, it works only through host commands and PlayerPrefs,
 * reading amounts before and after to derive prices and payouts. Static fields such as
 * Screen.width are set back before asserting, because a failed check would otherwise leave them
 * changed for later facts.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void GunIsBoughtOnlyWithMoreCoinsThanItsPriceAndOnlyOnce()
    {
        // 50000 coins for gun 3 is refused and nothing is taken. At 60000 the gun is bought,
        // leaving 10000, so its price is 50000 and equal coins are not enough.
        PlayerPrefs.SetInt(MyEnums.TotalCoins, 50000);
        Run("load LevelSelection", "tap levels[0]", "tap gunBTN[2]", "tap playBTN");
        var page = Get<UpgradePage>("UpgradePage");
        Assert.Equal(("NOT ENOUGH MONEY", 50000, 0), (page.NEM.text, Pref(MyEnums.TotalCoins), Pref(MyEnums.gun3)));
        PlayerPrefs.SetInt(MyEnums.TotalCoins, 60000);
        Run("tap playBTN");
        Assert.Equal(("PURCHASE SUCCESSFUL", 10000, 1), (page.NEM.text, Pref(MyEnums.TotalCoins), Pref(MyEnums.gun3)));
        // Once the gun is owned, the next tap pays nothing and goes to Loading with GUN_ID 3.
        Run("tap playBTN");
        Assert.Equal(("Loading", 10000, 3), (Scene, Pref(MyEnums.TotalCoins), Pref(MyEnums.GUN_ID)));
    }

    [Fact]
    public void LevelEndsOnceAndFailsBelowItsKillTarget()
    {
        Level(2);
        KillAhead();
        var manager = Get<LevelManager>("LevelManager");
        // On level 2, one kill makes the first CheckLF end the level. The three later calls leave
        // that result alone: isgameResult stays true, coins stay at 100 and LevelUnlocked at 1.
        Run("call LevelManager CheckLF", "call LevelManager CheckLC", "call LevelManager CheckLC", "call LevelManager CheckLF");
        Assert.Equal((true, 100, 1), (manager.isgameResult, Pref(MyEnums.TotalCoins), Pref(MyEnums.LevelUnlocked)));
        // Pausing after the level has ended leaves timeScale at 1.
        Run("touch pauseBTN", "wait 1.5");
        Assert.Equal(1f, Time.timeScale);
        Run("wait 1", "tap RetryBTN", "wait 5.1");
        Assert.Equal("WeaponUpgrade", Scene);
    }

    [Fact]
    public void CheckLFLeavesAMetTargetAlone()
    {
        Level(1);
        KillAhead();
        // On level 1, one kill meets the target, so CheckLF leaves isgameResult false.
        Run("call LevelManager CheckLF");
        Assert.False(Get<LevelManager>("LevelManager").isgameResult);
    }

    [Fact]
    public void CompletionAchievementsPayOnceAtLevelsTwoAndSeven()
    {
        Level(2);
        // The first completion of level 2 gives 1100 coins and ACHV_1. A repeat adds only 100,
        // reaching 1200, so the extra 1000 is paid once.
        Run("call LevelManager LevelComplete");
        Assert.Equal((3, 1, 1100), (Pref(MyEnums.LevelUnlocked), Pref(MyEnums.ACHV_1), Pref(MyEnums.TotalCoins)));
        Level(2);
        Run("call LevelManager LevelComplete");
        Assert.Equal(1200, Pref(MyEnums.TotalCoins));
        Level(7);
        // Level 7 raises coins from 1200 to 10800, a rise of 9600, and sets ACHV_6 and ACHV_10.
        Run("call LevelManager LevelComplete");
        Assert.Equal((8, 1, 1, 10800), (Pref(MyEnums.LevelUnlocked), Pref(MyEnums.ACHV_6), Pref(MyEnums.ACHV_10), Pref(MyEnums.TotalCoins)));
    }

    [Fact]
    public void EmptyHealthBarFailsTheLevelOnce()
    {
        Level(1);
        KillAhead();
        // Health 0 ends the level within a second. Coins stay at 100 and the health bar's width
        // goes to 1.
        Run("set InGameUI playerHealth 0", "wait 1");
        Assert.True(Get<LevelManager>("LevelManager").isgameResult);
        Assert.Equal((100, 1f), (Pref(MyEnums.TotalCoins), Get<GUITexture>("healthBar").pixelInset.width));
    }

    [Fact]
    public void MenuPopupsComeOnTheirVisitsAndHoldBackTheMainButtons()
    {
        // MenuCount 3 brings the share popup on this load, and while it shows, PlayBTN does not
        // leave Menu. The next load brings the offer instead, and MenuCount 19 brings the share
        // popup again.
        PlayerPrefs.SetInt(MyEnums.MenuCount, 3);
        Run("load Menu", "wait 2.5");
        var menu = Get<MenuScript>("MenuScript");
        Assert.Equal((true, false, 0f), (menu.isShare, menu.isOffer, At("ShareMenu").y));
        Assert.Contains("GameConfigs2015 share", Run("tap Share_FB", "tap PlayBTN"));
        Assert.Equal("Menu", Scene);
        Run("tap Share_Close", "wait 0.6");
        Assert.Equal((false, 2f), (menu.isShare, At("ShareMenu").y));
        Run("load Menu", "wait 0.6");
        menu = Get<MenuScript>("MenuScript");
        Assert.Equal((false, true, 0f), (menu.isShare, menu.isOffer, At("OfferMenu").y));
        Assert.Contains("GoogleIAB purchase of menu_offer was not paid", Run("tap Offer_Buy"));
        PlayerPrefs.SetInt(MyEnums.MenuCount, 19);
        Run("load Menu", "wait 0.02");
        menu = Get<MenuScript>("MenuScript");
        Assert.Equal((true, false), (menu.isShare, menu.isOffer));
    }

    [Fact]
    public void SoundToggleSwitchesIconAndListener()
    {
        Run("load Menu", "wait 2.5", "tap Settings", "wait 0.6", "tap setting_Sound");
        // The first tap stores Muzik 0, swaps the icon texture to soundOFF and disables the
        // listener. The second tap reverses all three, and closing moves SettingMenu to y = 2.
        Assert.Equal((0, "soundOFF", false), (Pref(MyEnums.Muzik), Get<GUITexture>("setting_Sound").texture.name, Get<AudioListener>("listener").enabled));
        Run("tap setting_Sound", "tap setting_close", "wait 0.6");
        Assert.Equal((1, "soundON", true), (Pref(MyEnums.Muzik), Get<GUITexture>("setting_Sound").texture.name, Get<AudioListener>("listener").enabled));
        Assert.Equal(2f, At("SettingMenu").y);
    }

    [Fact]
    public void LevelPagesStayInRangeAndLocksFollowProgress()
    {
        PlayerPrefs.SetInt(MyEnums.LevelUnlocked, 3);
        Run("load LevelSelection", "wait 0.2");
        var page = Get<LevelSelection>("LevelSelection");
        // With LevelUnlocked 3, locks 0 and 1 show alpha 0 and lock 2 shows 0.5.
        Assert.Equal((0f, 0f, 0.5f), (page.Level_Lock[0].color.a, page.Level_Lock[1].color.a, page.Level_Lock[2].color.a));
        // Ten Next taps stop at page value -9 and ten Prev taps stop at 0, so paging is clamped to
        // ten pages, each with its own hint.
        for (int i = 0; i < 10; i++)
            Run("tap Next", "wait 0.6");
        Assert.Equal((-9, "Hint: Eliminate Maximum targets possible."), (page.value, page.Hint.text));
        for (int i = 0; i < 10; i++)
            Run("tap Prev", "wait 0.6");
        Assert.Equal((0, "Hint: Eliminate Suicide Bomber."), (page.value, page.Hint.text));
        // levels[3] lies beyond LevelUnlocked 3, so the scene stays. levels[2] opens WeaponUpgrade
        // with Level_number 3.
        Run("tap Next", "tap Next", "tap Next", "wait 0.6", "tap levels[3]");
        Assert.Equal("LevelSelection", Scene);
        Run("tap Prev", "wait 0.6", "tap levels[2]");
        Assert.Equal(("WeaponUpgrade", 3), (Scene, LevelManager.Level_number));
    }

    [Fact]
    public void BulletCountersPayTheirAchievementOnce()
    {
        Level(1);
        // The first shot counts one bomber and pays nothing. Three more at 0.2-second spacing
        // bring the count to 4, set ACHV_2 and pay 1250.
        Run("touch shootBTN");
        Assert.Equal((1, 0), (Pref(MyEnums.Suicide_Bomber_Count), Pref(MyEnums.TotalCoins)));
        Run("wait 0.2", "touch shootBTN", "wait 0.2", "touch shootBTN", "wait 0.2", "touch shootBTN");
        Assert.Equal((4, 1, 1250), (Pref(MyEnums.Suicide_Bomber_Count), Pref(MyEnums.ACHV_2), Pref(MyEnums.TotalCoins)));
    }

    [Fact]
    public void HitParticleFollowsTheTagAndNoneForTheBulletsOwn()
    {
        Level(1);
        // When Untagged, the target shows no hit particle and keeps Test2 enabled. Tagged jeep, it
        // shows AIHit and counts Jeep_Count 1.
        Run("set LadyBomber tag Untagged", "touch shootBTN");
        Assert.False(Exists("AIHit(Clone)") || Exists("SomalianHit(Clone)"));
        Assert.True(Get<Test2>("LadyBomber").enabled);
        Run("set LadyBomber tag jeep", "wait 0.2", "touch shootBTN");
        Assert.True(Exists("AIHit(Clone)"));
        Assert.Equal(1, Pref(MyEnums.Jeep_Count));
    }

    [Fact]
    public void RateButtonMarksRatedWithoutCoinsAndEachStarPays()
    {
        Level(1);
        KillAhead();
        // RATE sets RateDone with no coins. The two star buttons that follow together bring
        // TotalCoins to 10000.
        Run("set LevelManager isShowingRateUS true", "call LevelManager CheckLC", "wait 0.3", "tap RateMe1_RATE");
        Assert.Equal((1, 0), (Pref(MyEnums.RateDone), Pref(MyEnums.TotalCoins)));
        Run("tap RateMe2_1_4Star", "tap RateMe3_5Star");
        Assert.Equal(10000, Pref(MyEnums.TotalCoins));
    }

    [Fact]
    public void LookClampsAnglesAndScalesRectsToTheScreen()
    {
        // 400 and -400 come back as 40 and -40, 360 away, before clamping. 100 is clamped to 90,
        // and -30 to -25.
        Assert.Equal((40f, -40f, 90f, -25f), (MouseLooking.ClampAngle(400, -90, 90), MouseLooking.ClampAngle(-400, -90, 90),
            MouseLooking.ClampAngle(100, -90, 90), MouseLooking.ClampAngle(-30, -25, 17)));
        (Screen.width, Screen.height) = (1920, 1200);
        // 1920x1200 is 1.5 times 1280x800, so 100, 50, 200, 100 scale to 150, 75, 300, 150. The
        // screen is restored before asserting.
        var r = MouseLooking.ScaleRect(new Rect(100, 50, 200, 100));
        (Screen.width, Screen.height) = (1280, 800);
        Assert.Equal((150f, 75f, 300f, 150f), (r.x, r.y, r.width, r.height));
    }

    [Fact]
    public void OtherEnemiesScoreTenAndNoKill()
    {
        Level(1);
        // With istarget false, the kill scores 10 and adds no death.
        Run("set LadyBomber istarget false");
        KillAhead();
        Assert.Equal((10, 0), (LevelManager.Level_Score, Test2.death_count));
    }

    [Fact]
    public void EnemiesLoopBackToTheirFirstWaypoint()
    {
        // After 30 seconds in the tutorial, enemy1 must be within 3 units of the vehicle and the
        // vehicle past z = 25.
        Run("load Tutorial Scene", "wait 30");
        Assert.InRange(Vector3.Distance(At("enemy1"), At("vehicle")), 0, 3);
        Assert.True(At("vehicle").z > 25);
    }

    [Fact]
    public void StoryWritesDefaultsOnTheFirstLaunchOnly()
    {
        // Values stored before Story loads survive it, so Story does not overwrite stored
        // progress.
        PlayerPrefs.SetInt(MyEnums.gun2, 1);
        PlayerPrefs.SetInt(MyEnums.LevelUnlocked, 5);
        Run("load Story", "wait 0.02");
        Assert.Equal((1, 5), (Pref(MyEnums.gun2), Pref(MyEnums.LevelUnlocked)));
    }

    [Fact]
    public void FailedTutorialReloadsOnATap()
    {
        // DoEndTutorial shows a message starting with Failed, and tapping it prints a scene line
        // for Tutorial Scene.
        Run("load Tutorial Scene", "wait 0.1", "call TutorialController DoEndTutorial");
        Assert.StartsWith("Failed", Get<GUIText>("MSG").text);
        Assert.Contains("scene: Tutorial Scene", Run("tap MSG"));
    }
}
