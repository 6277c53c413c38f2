/*
 * Plays the example game through its scenes the way a player would, one xUnit fact per action.
 * Each test resets state through Start or StartMission from the statically imported Game helpers,
 * then issues named UI handler calls through Do. It checks the outcome through PlayerPrefs keys,
 * active objects, shown texts and logged lines. Billing.AnswerPaid and Advertisement.NextResult
 * decide how the next purchase or video answers, so they must be set before the Do call that
 * triggers it. Do takes handler names with an optional argument after a space, and also steps such
 * as "wait 1" and "press Yes".
 */
using AppStore;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

/// <summary>One test for each thing a player does, played from the example's scenes.</summary>
public class PlayTests
{
    [Fact]
    public void StartUpFillsTheLoadingBarAndOpensTheMainMenu()
    {
        // Resets the engine by hand instead of calling Start, so the music preference is in place
        // before the loading scene first runs.
        Engine.Reset();
        PlayerPrefs.SetFloat("GameMusicVaue", 0f);
        Scenes.Register();
        Engine.LoadScene("Loading");
        // The exact value after four frames is pinned, so any change in how far loading advances
        // per frame fails here.
        Engine.RunFrames(4);
        Assert.Equal("40 %", Text("Progress_Text"));
        Engine.RunSeconds(2);
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.True(Active("Main_Menu_Screen"));
        // With GameMusicVaue stored as 0, the menu opens showing the Music_Off button and hiding
        // Music_On.
        Assert.True(Active("Music_Off_Button") && !Active("Music_On_Button"));
        Assert.True(Active("Sound_On_Button") && Active("Remove_Ads_Button"));
    }

    [Fact]
    public void MusicAndSoundButtonsStoreTheirValue()
    {
        Start();
        // Clicking Music On stores 0 under GameMusicVaue and leaves Music_Off visible; the Sound
        // Off click below does the opposite, storing 1 and showing Sound_On.
        Do("Main_Menu_Screen.OnMusicOnButtonClick", "Main_Menu_Screen.OnSoundOnButtonClick");
        Assert.Equal(0f, PlayerPrefs.GetFloat("GameMusicVaue", -1f));
        Assert.True(Active("Music_Off_Button") && !Active("Music_On_Button"));
        Do("Main_Menu_Screen.OnSoundOffButtonClick");
        Assert.Equal(1f, PlayerPrefs.GetFloat("GameSoundValue"));
        Assert.True(Active("Sound_On_Button") && !Active("Sound_Off_Button"));
    }

    [Fact]
    public void SettingsShowStoreAndApplyTheVolumes()
    {
        // The action passed to Start runs before the menu loads, so both the settings slider and
        // MasterAudio.PlaylistMasterVolume must pick up 0.25.
        Start(() => PlayerPrefs.SetFloat("GameMusicVaue", 0.25f));
        Do("Main_Menu_Screen.OnSettingButtonClick");
        Assert.Equal(0.25f, GameObject.Find("Music_Slider").GetComponent<UnityEngine.UI.Slider>().value);
        Assert.Equal(0.25f, MasterAudio.PlaylistMasterVolume);
        // The 0.75 argument must reach both the stored GameSoundValue and
        // MasterAudio.MasterVolumeLevel, and the help toggle is stored as the string "True", not
        // as an int.
        Do("Setting_Screen.OnSoundSliderChange 0.75", "Setting_Screen.OnHelpToggleButtonClick true");
        Assert.Equal(0.75f, PlayerPrefs.GetFloat("GameSoundValue"));
        Assert.Equal(0.75f, MasterAudio.MasterVolumeLevel);
        Assert.Equal("True", PlayerPrefs.GetString("isHelp"));
        Do("Setting_Screen.OnBackButtonClick");
        Assert.True(Active("Main_Menu_Screen"));
    }

    [Fact]
    public void RemoveAdsWhenThePurchaseIsPaid()
    {
        Start();
        // No paid answer has been set yet, so the purchase fails, IsAdsPurchased stays 0 and the
        // button stays visible.
        Do("Main_Menu_Screen.OnRemoveAdsButtonClick");
        Assert.Equal(0, PlayerPrefs.GetInt("IsAdsPurchased"));
        Assert.True(Active("Remove_Ads_Button"));
        Billing.AnswerPaid(true);
        // The More click after a paid purchase checks that no interstitial is logged once ads are
        // bought.
        Do("Main_Menu_Screen.OnRemoveAdsButtonClick", "Main_Menu_Screen.OnMoreButtonClick");
        Assert.Equal(1, PlayerPrefs.GetInt("IsAdsPurchased"));
        Assert.False(Active("Remove_Ads_Button"));
        Assert.False(Logged("interstitial"));
    }

    [Fact]
    public void RestoreAppliesEarlierPurchasesAgain()
    {
        Start();
        Billing.AnswerPaid(true);
        // SelectCharacterN stores its purchase under CharacterN-1, so buying gun 3 sets
        // Character2; both keys are then cleared so that only the restore can set them back.
        Do("Main_Menu_Screen.OnRemoveAdsButtonClick", "Main_Menu_Screen.OnPlayButtonClick",
            "Level_Selection_Screen.OnLevelSelectButon 0", "Character_Selection_Screen.SelectCharacter3");
        PlayerPrefs.SetInt("IsAdsPurchased", 0);
        PlayerPrefs.SetInt("Character2", 0);
        // ChangeState SETTING is used because the run now sits on the character screen, where
        // there is no settings button.
        Do("GameManager.ChangeState SETTING", "Setting_Screen.OnRestoreButtonClick");
        Assert.Equal(1, PlayerPrefs.GetInt("IsAdsPurchased"));
        Assert.Equal(1, PlayerPrefs.GetInt("Character2"));
    }

    [Fact]
    public void LevelSelectionLocksAndSelects()
    {
        Start();
        Do("Main_Menu_Screen.OnPlayButtonClick");
        // With no Level1 key stored, level 2 shows Lock and its button cannot be clicked.
        Assert.Equal("Lock", Text("Level2_Info"));
        Assert.False(GameObject.Find("Level2_Button").GetComponent<UnityEngine.UI.Button>().interactable);
        // Index 0 maps to Mission1, both in the stored SelectedLevel and in ObjectiveManager's
        // current level.
        Do("Level_Selection_Screen.OnLevelSelectButon 0");
        Assert.Equal("Mission1", PlayerPrefs.GetString("SelectedLevel"));
        Assert.Equal("Mission1", ObjectiveManager.Instance.CurrentLevel.LevelName);
        Assert.True(Active("Character_Selection_Screen"));
        // Selecting a level moved on to the character screen, so level selection is reopened
        // through GameManager before its back button is clicked.
        Do("GameManager.ChangeState LEVEL_SELECTION", "Level_Selection_Screen.OnBackButtonClick");
        Assert.True(Active("Main_Menu_Screen"));
    }

    [Fact]
    public void GunSelectionPlaysAnOwnedGunAndSellsGunSixForCoins()
    {
        // Worked example: with 30 coins, the first SelectCharacter6 click buys gun six for 25,
        // leaving 5 and storing Character5. The second click plays it as weapon 7 and opens the
        // loading screen.
        Start(() => PlayerPrefs.SetInt("TotalCoin", 30));
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0");
        Assert.Equal("30", Text("Total_Coin_Text"));
        Do("Character_Selection_Screen.SelectCharacter6");
        Assert.Equal(5, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal("5", Text("Total_Coin_Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("Character5"));
        Do("Character_Selection_Screen.SelectCharacter6");
        Assert.Equal(7, WeaponManger.Instance.SelectedWeapon);
        Assert.True(Active("Loading_Screen"));
    }

    [Fact]
    public void APaidGunIsUnlocked()
    {
        // Paid answers are set before the clicks, so the first SelectCharacter4 buys (Character3)
        // and the second plays weapon 5.
        Start();
        Billing.AnswerPaid(true);
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0",
            "Character_Selection_Screen.SelectCharacter4");
        Assert.Equal(1, PlayerPrefs.GetInt("Character3"));
        Do("Character_Selection_Screen.SelectCharacter4");
        Assert.Equal(5, WeaponManger.Instance.SelectedWeapon);
    }

    [Fact]
    public void LoadingLoadsTheSelectedLevel()
    {
        Start();
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0",
            "Character_Selection_Screen.SelectCharacter1");
        // Only the suffix is checked, because the percentage depends on how far loading has gone
        // by then.
        Assert.EndsWith(" %", Text("Progress_Text"));
        Engine.RunSeconds(1);
        Assert.Equal("Mission1", Engine.activeScene);
        Assert.True(Active("Game_Play_Screen"));
    }

    [Fact]
    public void BonusWheelGetsASpinForAWatchedVideo()
    {
        Start();
        Do("Main_Menu_Screen.OnBonusButtonClick");
        Assert.True(Active("Bonus_Screen"));
        // The wheel starts with one spin; a watched video, with no other result set, adds one,
        // which is both shown and stored as 2.
        Assert.Equal("1", Text("Spin_Chance_Text"));
        Do("VedioRewardManager.DisplayUnityAds");
        Assert.Equal("2", Text("Spin_Chance_Text"));
        Assert.Equal(2, PlayerPrefs.GetInt("SpinWheelChance"));
    }

    [Fact]
    public void StoreAndOtherScreensOpenThroughGameManager()
    {
        Start();
        Do("Main_Menu_Screen.OnStoreButtonClick");
        Assert.True(Active("Store_Screen") && !Active("Main_Menu_Screen"));
        // Each state is passed by name as text and must round-trip through
        // GetCurrentActiveState.ToString().
        foreach (string state in new[] { "COIN_STORE", "HELP", "GAME_OBJECTIVE" })
        {
            Do("GameManager.ChangeState " + state);
            Assert.Equal(state, GameManager.Instance.GetCurrentActiveState.ToString());
        }
        // Only the last state's screen stays active; moving on hides the screen of the state
        // before.
        Assert.True(Active("Game_Objective_Screen") && !Active("Help_Screen"));
        Do("GameManager.ChangeState MAIN_MENU");
        Assert.True(Active("Main_Menu_Screen"));
    }

    [Fact]
    public void ServerDataIsLoadedAndTheCrossPromoButtonsWork()
    {
        Start();
        // These values come from the served data registered by Scenes. The 32-pixel width tells
        // the downloaded texture apart from the 10-pixel default checked in
        // AFailedRequestLeavesTheEmptyDefaults.
        Assert.Equal(Scenes.GameID, WebManager.Instance.CurrentGameData.GameID);
        Assert.Equal(1, WebManager.Instance.CurrentGameData.Islive);
        Assert.Equal("Coins", VideoRewardDataBaseManager.Instance.videoRewardsInfo.VideoRewardList[1].Name);
        Assert.Equal("Example Racer", CrossPromotionManager.Instance.crossPromotionInfo.AdName);
        Assert.Equal(32, CrossPromotionManager.Instance.FullScreenLandscapeTexture.width);
        Do("Main_Menu_Screen.On_Cross_Promo_GetPlay_ButtonClick", "Main_Menu_Screen.OnCross_Promo_Close_ButtonClick");
        Assert.True(Logged("OpenURL: https://store.example/apps/example-racer"));
        Assert.False(Active("Cross_Promo_Panel"));
    }

    [Fact]
    public void AdsShowWhileNotBought()
    {
        Start();
        // Going back from settings shows a banner while ads are not bought; More shows an
        // interstitial, and picking a level shows a Unity video.
        Do("Main_Menu_Screen.OnSettingButtonClick", "Setting_Screen.OnBackButtonClick");
        Assert.True(Logged("AdMob: banner shown"));
        Do("Main_Menu_Screen.OnMoreButtonClick");
        Assert.True(Logged("AdMob: interstitial"));
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0");
        Assert.True(Logged("Unity Ads: video shown"));
    }

    [Fact]
    public void SaveMeVideoAnswersItsCallback()
    {
        Start();
        bool? saved = null;
        // IsForSaveMe must be set before the call; a finished video answers true and clears the
        // flag.
        VedioRewardManager.Instance.IsForSaveMe = true;
        VedioRewardManager.Instance.DisplayUnityAdsForSaveMe(result => saved = result);
        Assert.True(saved);
        Assert.False(VedioRewardManager.Instance.IsForSaveMe);
        saved = null;
        // A skipped plain video must not reach the earlier save-me callback, so saved stays null.
        Advertisement.NextResult = ShowResult.Skipped;
        VedioRewardManager.Instance.DisplayUnityAds();
        Assert.Null(saved);
    }

    [Fact]
    public void AReviewUnlocksGunTwo()
    {
        Start();
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0",
            "Character_Selection_Screen.SelectCharacter2");
        // The message keeps its leading space. The two Yes presses answer the like question and
        // then the rating prompt, which opens the store page and unlocks gun two as Character1.
        Assert.Equal(" Do you like this game ?", NativeDialogs.Instance.OpenMessage);
        Do("press Yes", "press Yes");
        Assert.True(Logged("OpenURL: https://play.google.com/store/apps/details?id=com.example.app"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsReviewPlaced"));
        Assert.Equal(1, PlayerPrefs.GetInt("Character1"));
        Assert.False(Active("Gun2_Review"));
    }

    [Fact]
    public void MissionStartsPausesAndReloadsFromTheGameOverButton()
    {
        // The setup action runs before the mission loads, so the mission must apply a sound volume
        // of 0.5.
        StartMission(() => PlayerPrefs.SetFloat("GameSoundValue", 0.5f));
        Assert.Equal("Mission 1: hold the base until the time runs out", Text("Objective_Text"));
        Assert.True(ORTimer.Instance.isRunning);
        Assert.Equal(0.5f, MasterAudio.MasterVolumeLevel);
        Do("Game_Play_Screen.On_Pause_Button_Click");
        Assert.True(Active("Pause_Panel") && !Active("Pause_Button"));
        Do("Game_Play_Screen.On_UnPause_Button_Click");
        Assert.True(Active("Pause_Button") && !Active("Pause_Panel"));
        // The game-over button reloads the mission through LOADING back to GAME_PLAY; waiting one
        // second lets that reload finish.
        Do("Game_Play_Screen.On_GameOver_Button_Click", "wait 1");
        Assert.True(Logged("ChangeState LOADING -> GAME_PLAY"));
        Assert.Equal("Mission1", Engine.activeScene);
        Assert.True(Active("Game_Play_Screen"));
    }

    [Fact]
    public void MissionTimerCountsDownAndEndsTheLevel()
    {
        StartMission();
        // The timer reads 0:03 after two seconds; the next five seconds run it past its end, which
        // sets isTimeUp and opens the game-over screen.
        Do("wait 2");
        Assert.Equal("0:03", Text("Timer_Text"));
        Do("wait 5");
        Assert.True(ObjectiveManager.Instance.isTimeUp);
        Assert.True(Active("Game_Over_Screen"));
    }

    [Fact]
    public void InMissionGunButtonsSelectOrBuy()
    {
        StartMission();
        // Index 2 is gun3, stored as Character2; unpaid, the click only logs. Once paid it stores
        // the key and equips weapon 4, while index 0 switches to weapon 2.
        Do("Game_Play_Screen.On_Buy_Character_Button_Click 2");
        Assert.True(Logged("gun3 not paid"));
        Assert.Equal(0, PlayerPrefs.GetInt("Character2"));
        Billing.AnswerPaid(true);
        Do("Game_Play_Screen.On_Buy_Character_Button_Click 2");
        Assert.Equal(1, PlayerPrefs.GetInt("Character2"));
        Assert.Equal(4, Object.FindObjectOfType<PlayerWeapons>().currentWeapon);
        Do("Game_Play_Screen.On_Buy_Character_Button_Click 0");
        Assert.Equal(2, Object.FindObjectOfType<PlayerWeapons>().currentWeapon);
    }

    [Fact]
    public void GameOverShowsTheResultAndGoesBackToLevelSelection()
    {
        StartMission();
        // The score is set before the game over, so with no higher stored score it becomes the
        // high score, and Level1 is stored, unlocking level 2.
        DataManager.Instance.score = 40;
        Do("ObjectiveManager.StartGameOver", "wait 0.5");
        Assert.Equal("Mission Complete", Text("Title_Text"));
        Assert.Equal("HIGH SCORE : 40", Text("High_Score_Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.True(Logged("AdMob: banner shown") && Logged("AdMob: interstitial"));
        Assert.Equal(" Do you like this game ?", NativeDialogs.Instance.OpenMessage);
        // Cancel closes the review dialog. Back returns to the MainMenu scene on level selection,
        // where level 2 now shows no Lock text.
        Do("press Cancel", "Game_Over_Screen.OnBackButtonClick", "wait 0.5");
        Assert.Equal("MainMenu", Engine.activeScene);
        Assert.True(Active("Level_Selection_Screen"));
        Assert.Equal("", Text("Level2_Info"));
    }

    [Fact]
    public void ObjectiveBannersAndPortalFadePlay()
    {
        StartMission();
        // The handler argument becomes the banner text, and each banner and the portal fade start
        // their tweeners.
        Do("Game_Play_Screen.ShowObjectiveComplete Base_held", "Game_Play_Screen.DoPortalFade");
        Assert.Equal("Base_held", Text("Objective_Complete_Text"));
        Assert.True(GameObject.Find("Objective_Complete_Text").GetComponent<WhiteCat.Tween.Tweener>().enabled);
        Assert.True(GameObject.Find("Objective_Text").GetComponent<WhiteCat.Tween.Tweener>().enabled);
        Assert.True(GameObject.Find("Portal_Fade").GetComponent<WhiteCat.Tween.Tweener>().enabled);
    }

    [Fact]
    public void StopShootingEventStopsTheCop()
    {
        StartMission();
        // The animation event on the cop model has to reach the AI and clear its shooting flag.
        Do("Cop_Model.StopShooting");
        Assert.False(Object.FindObjectOfType<AI>().shooting);
    }
}
