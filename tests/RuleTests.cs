/*
 * Pins down the edge rules of ORTimer, the menu screens and the ad, billing and server services.
 * The ORTimer tests build a timer with ORTimer.Execute once a level is selected. A TimerListener
 * records each tick's currentCount, every finished pattern and completion while the engine runs
 * for set times. The screen and service tests change PlayerPrefs or the served GameData first,
 * then act, and check which branch ran through logged lines and stored keys.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

/// <summary>Records what an ORTimer tells its listeners.</summary>
public class TimerListener : MonoBehaviour
{
    /// <summary>
    /// Keeps the counts in the order they arrive, so a test can compare the whole sequence.
    /// </summary>
    public List<float> ticks = new List<float>();
    public int patterns;
    public bool completed;

    void OnTimerTick(ORTimer timer) { ticks.Add(timer.currentCount); }
    void OnTimerPatternComplete(ORTimer timer) { patterns++; }
    void OnTimerComplete(ORTimer timer) { completed = true; }
}

public class ORTimerRules
{
    /// <summary>
    /// Set by each Execute call and read by the test that made it; being static, it holds only the
    /// latest listener.
    /// </summary>
    static TimerListener listener;

    /// <summary>A timer made by Execute in the menu, where no mission timer exists yet.</summary>
    static ORTimer Execute(int count, ORTimerMode mode, ORTimerOrder order, float[] intervals = null)
    {
        Start();
        // Selects Mission1 before the timer is made; the descending test later checks
        // ObjectiveManager.Instance.isTimeUp once the timer completes.
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0");
        listener = new GameObject("Listener").AddComponent<TimerListener>();
        // Execute gets a one-second interval, the count and the completion message. Mode, order,
        // intervals and the display objects are set right after it, before the engine runs a tick.
        ORTimer timer = ORTimer.Execute(listener.gameObject, 1f, count, "OnTimerComplete");
        timer.mode = mode;
        timer.OrderMode = order;
        timer.intervals = intervals;
        timer.TimerObject = new GameObject("Ring");
        timer.TimerText = new GameObject("Text").AddComponent<TextMeshProUGUI>();
        return timer;
    }

    [Fact]
    public void NormalDescendingCompletesOnTheTickThatLeavesTheRange()
    {
        // Worked example: with count 3 descending, ticks at 1, 2 and 3 seconds report 2, 1 and 0.
        // Completion waits for the fourth tick, which reports -1, sets the text to 0:00 and
        // destroys the timer, so Unity's == null holds.
        ORTimer timer = Execute(3, ORTimerMode.Normal, ORTimerOrder.Descending);
        TextMeshProUGUI text = timer.TimerText;
        Engine.RunSeconds(3.1f);
        Assert.Equal(new float[] { 2, 1, 0 }, listener.ticks);
        Assert.False(listener.completed);
        Engine.RunSeconds(1f);
        Assert.Equal(-1, listener.ticks.Last());
        Assert.True(listener.completed && ObjectiveManager.Instance.isTimeUp);
        Assert.Equal("0:00", text.text);
        Assert.True(timer == null);
    }

    [Fact]
    public void NormalAscendingShowsMinutesAndSeconds()
    {
        ORTimer timer = Execute(100, ORTimerMode.Normal, ORTimerOrder.Ascending);
        // An interval of one frame gives one tick per frame, so 65 ticks reach a count of 65,
        // shown as 1:05 (1 × 60 + 5).
        timer.interval = Time.deltaTime;
        for (int frame = 0; frame < 100 && listener.ticks.Count < 65; frame++) Engine.RunFrames(1);
        Assert.Equal(Enumerable.Range(1, 65).Select(i => (float)i), listener.ticks);
        Assert.Equal("1:05", timer.TimerText.text);
    }

    [Fact]
    public void VariableModeCountsOncePerPattern()
    {
        // Each half-second step ticks, but the count moves once per two-step pattern (0, 0, then
        // 1, 1). The third pattern reaches count 2 and completes.
        Execute(2, ORTimerMode.Variable, ORTimerOrder.Ascending, new[] { 0.5f, 0.5f });
        Engine.RunSeconds(2.1f);
        Assert.Equal(new float[] { 0, 0, 1, 1 }, listener.ticks);
        Assert.Equal(2, listener.patterns);
        Engine.RunSeconds(1f);
        Assert.Equal(new float[] { 0, 0, 1, 1, 2, 2 }, listener.ticks);
        Assert.Equal(3, listener.patterns);
        Assert.True(listener.completed);
    }

    [Fact]
    public void ACountOfZeroNeverCompletes()
    {
        // A count of 0 is never reached going down, so five ticks end at -5 and completion never
        // fires.
        Execute(0, ORTimerMode.Normal, ORTimerOrder.Descending);
        Engine.RunSeconds(5.1f);
        Assert.Equal(-5, listener.ticks.Last());
        Assert.False(listener.completed);
    }

    [Fact]
    public void AnEmptyPatternRefusesToStart()
    {
        // Variable mode without intervals must log and stay stopped, with no tick sent.
        ORTimer timer = Execute(3, ORTimerMode.Variable, ORTimerOrder.Ascending);
        Engine.RunSeconds(2);
        Assert.False(timer.isRunning);
        Assert.Empty(listener.ticks);
        Assert.True(Logged("The pattern array must have at least one value"));
    }

    [Fact]
    public void AnExecuteTimerRunsBesideTheMissionTimer()
    {
        // A second timer made by Execute must finish without replacing ORTimer.Instance or leaving
        // the GAME_PLAY state.
        StartMission();
        ORTimer mission = ORTimer.Instance;
        listener = new GameObject("Listener").AddComponent<TimerListener>();
        ORTimer.Execute(listener.gameObject, 1f, 1, "OnTimerComplete");
        Engine.RunSeconds(2.5f);
        Assert.True(listener.completed);
        Assert.False(Logged("NullReferenceException"));
        Assert.Same(mission, ORTimer.Instance);
        Assert.Equal(GameManager.State.GAME_PLAY, GameManager.Instance.GetCurrentActiveState);
    }

    [Fact]
    public void ALevelWithoutTimeHidesTheRing()
    {
        Start();
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0");
        // isTimeBase is cleared before the gun is chosen, so after eight seconds the ring is
        // hidden and play has not ended.
        ObjectiveManager.Instance.CurrentLevel.isTimeBase = false;
        Do("Character_Selection_Screen.SelectCharacter1", "wait 8");
        Assert.False(Active("Timer_Ring"));
        Assert.True(Active("Game_Play_Screen"));
    }
}

public class ScreenRules
{
    [Fact]
    public void LevelsUnlockFromTheSavedLevelKeys()
    {
        // Level1 unlocks only level 2. Index 2 is still locked, so selecting it leaves
        // SelectedLevel empty, while index 1 stores Mission2.
        Start(() => PlayerPrefs.SetInt("Level1", 1));
        Do("Main_Menu_Screen.OnPlayButtonClick");
        Assert.Equal("", Text("Level2_Info"));
        Assert.True(GameObject.Find("Level2_Button").GetComponent<UnityEngine.UI.Button>().interactable);
        Assert.Equal("Lock", Text("Level3_Info"));
        Do("Level_Selection_Screen.OnLevelSelectButon 2");
        Assert.Equal("", PlayerPrefs.GetString("SelectedLevel"));
        Do("GameManager.ChangeState LEVEL_SELECTION", "Level_Selection_Screen.OnLevelSelectButon 1");
        Assert.Equal("Mission2", PlayerPrefs.GetString("SelectedLevel"));
    }

    [Fact]
    public void TimeUpIsGameOverAndKeepsTheHigherScore()
    {
        // The stored high score of 100 beats the score of 40, so it is kept. Running out of time
        // counts as Game Over and does not store Level1.
        StartMission(() => PlayerPrefs.SetInt("sumHS", 100));
        DataManager.Instance.score = 40;
        Do("wait 7");
        Assert.Equal("Game Over", Text("Title_Text"));
        Assert.Equal("SCORE : 40", Text("Score_Text"));
        Assert.Equal("HIGH SCORE : 100", Text("High_Score_Text"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void GunSelectionBranches()
    {
        // Worked example: the first grenade costs 10 of the 12 coins, leaving 2. The second
        // attempt shows Not Enough Coins, as does gun six after five Next clicks, and Character5
        // stays 0.
        Start(() => PlayerPrefs.SetInt("TotalCoin", 12));
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0",
            "Character_Selection_Screen.OnGernadeBuyButtonClick");
        Assert.Equal(2, PlayerPrefs.GetInt("TotalCoin"));
        Assert.Equal("1", Text("Total_Gernade_Text"));
        Do("Character_Selection_Screen.OnGernadeBuyButtonClick", "wait 2");
        Assert.Equal("Not Enough Coins", Text("Gernade_Info_Text"));
        Do("Character_Selection_Screen.OnNextButtonClick");
        Assert.True(Active("Gun2") && !Active("Gun1"));
        Do("Character_Selection_Screen.OnPreviousButtonClick");
        Assert.True(Active("Gun1") && !Active("Gun2"));

        for (int i = 0; i < 5; i++) Do("Character_Selection_Screen.OnNextButtonClick");
        Do("Character_Selection_Screen.SelectCharacter6", "wait 2");
        Assert.Equal("Not Enough Coins", Text("Gun6_Info_Text"));
        Assert.Equal(0, PlayerPrefs.GetInt("Character5"));

        // With Islive at 0, gun two skips the review dialog and goes straight to a purchase, which
        // is unpaid here.
        WebManager.Instance.CurrentGameData.Islive = 0;
        Do("Character_Selection_Screen.SelectCharacter2");
        Assert.True(Logged("gun2 not paid"));
        Assert.Null(NativeDialogs.Instance.OpenMessage);

        Do("Character_Selection_Screen.SelectCharacter5");
        Assert.True(Active("Bonus_Screen"));
    }

    [Fact]
    public void TheButtonScreenShowsOneGunAndItsBuyButtonPlaysIt()
    {
        // Guns three and five are owned. Two Next clicks move from Gun1 to the third gun, and its
        // buy button plays it as weapon 4.
        Start(() => { PlayerPrefs.SetInt("Character2", 1); PlayerPrefs.SetInt("Character4", 1); });
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0");
        Assert.True(Active("Gun1") && !Active("Gun5"));
        Do("Character_Selection_Screen.OnNextButtonClick", "Character_Selection_Screen.OnNextButtonClick",
            "Character_Selection_Screen.OnItemBuyButtonClick");
        Assert.Equal(4, WeaponManger.Instance.SelectedWeapon);
        Assert.True(Active("Loading_Screen"));
    }

    [Fact]
    public void ReviewDialogPaths()
    {
        Start();
        // No, then Cancel, stores neither key.
        Do("DialogManager.DisplayLikeGameDialogs", "press No", "press Cancel");
        Assert.Equal(0, PlayerPrefs.GetInt("IsReviewPlaced") + PlayerPrefs.GetInt("ReviewProcessCanceled"));

        // No, Send Fine, then Close, stores both keys as 1.
        Do("DialogManager.DisplayLikeGameDialogs", "press No", "press Send Fine", "press Close");
        Assert.Equal(1, PlayerPrefs.GetInt("IsReviewPlaced"));
        Assert.Equal(1, PlayerPrefs.GetInt("ReviewProcessCanceled"));

        PlayerPrefs.SetInt("ReviewProcessCanceled", 0);
        // Yes, NO, then Cancel, marks the review as canceled without opening any store page.
        Do("DialogManager.DisplayLikeGameDialogs", "press Yes", "press NO", "press Cancel");
        Assert.Equal(1, PlayerPrefs.GetInt("ReviewProcessCanceled"));
        Assert.False(Logged("OpenURL"));

        // After Cancel, a second game-over call leaves no dialog open and IsReviewPlaced stays 0.
        Do("DialogManager.ShowDialogBoxOnGameOver", "press Cancel", "DialogManager.ShowDialogBoxOnGameOver");
        Assert.Null(NativeDialogs.Instance.OpenMessage);
        Assert.Equal(0, PlayerPrefs.GetInt("IsReviewPlaced"));
    }

    [Fact]
    public void AReviewedGunIsBoughtOnceTheReviewWasDeclined()
    {
        // A review placed and then canceled no longer unlocks gun two, so selecting it falls
        // through to an unpaid purchase.
        Start(() => { PlayerPrefs.SetInt("IsReviewPlaced", 1); PlayerPrefs.SetInt("ReviewProcessCanceled", 1); });
        Do("Main_Menu_Screen.OnPlayButtonClick", "Level_Selection_Screen.OnLevelSelectButon 0",
            "Character_Selection_Screen.SelectCharacter2");
        Assert.True(Logged("gun2 not paid"));
        Assert.Equal(0, PlayerPrefs.GetInt("Character1"));
    }
}

public class ServiceRules
{
    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void AnUnfinishedVideoGivesNothing(ShowResult result)
    {
        Start();
        bool? saved = null;
        // The result is set before the video, so both Skipped and Failed answer false to save-me
        // and add no spin.
        Advertisement.NextResult = result;
        VedioRewardManager.Instance.IsForSaveMe = true;
        VedioRewardManager.Instance.DisplayUnityAdsForSaveMe(r => saved = r);
        Assert.False(saved);
        Do("VedioRewardManager.DisplayUnityAds");
        Assert.Equal(1, DataManager.Instance.SpinWheelChance);
    }

    [Fact]
    public void AdsFollowTheServerFlags()
    {
        Start();
        GameData data = WebManager.Instance.CurrentGameData;
        // With all three server flags at 0, banner, interstitial and middle video ads must all
        // stay silent.
        data.AdmobBanner = 0;
        data.AdmobFullScreen = 0;
        data.Leadbolt = 0;
        Do("AdsManager.DisplayBannerAds", "AdsManager.ShowFullScreenAds", "AdsManager.DisplayAdsInMiddle");
        Assert.False(Logged("banner shown") || Logged("interstitial") || Logged("video shown"));
    }

    [Fact]
    public void BoughtAdsStopEveryAdAndHideALoadedBanner()
    {
        // A stored purchase hides the banner already loaded at start and stops every later ad.
        Start(() => PlayerPrefs.SetInt("IsAdsPurchased", 1));
        Assert.True(Logged("AdMob: banner hidden"));
        Assert.False(Active("Remove_Ads_Button"));
        Do("AdsManager.DisplayBannerAds", "AdsManager.ShowFullScreenAds", "AdsManager.DisplayAdsInMiddle");
        Assert.False(Logged("banner shown") || Logged("interstitial") || Logged("video shown"));
    }

    [Fact]
    public void AFailedRequestLeavesTheEmptyDefaults()
    {
        // An empty directory as the served data makes the requests fail, leaving the defaults, and
        // the menu must still open.
        string empty = Directory.CreateTempSubdirectory().FullName;
        Start(null, empty);
        Assert.Equal(0, WebManager.Instance.CurrentGameData.Islive);
        Assert.Equal("", CrossPromotionManager.Instance.crossPromotionInfo.URL);
        Assert.Equal(10, CrossPromotionManager.Instance.FullScreenLandscapeTexture.width);
        Assert.Null(VideoRewardDataBaseManager.Instance.videoRewardsInfo.VideoRewardList);
        Assert.True(Active("Main_Menu_Screen"));
    }

    [Fact]
    public void ADuplicateSingletonDestroysItself()
    {
        Start();
        DataManager first = DataManager.Instance;
        // Reloading MainMenu creates second copies of the singletons, which must destroy
        // themselves and keep the first instance.
        Engine.LoadScene("MainMenu");
        Engine.RunFrames(1);
        Assert.Same(first, DataManager.Instance);
        Assert.Single(Resources.FindObjectsOfTypeAll<DataManager>());
        Assert.Single(Resources.FindObjectsOfTypeAll<GameManager>());
    }
}
