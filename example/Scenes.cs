// Unity's part: the scenes, built in code with the objects, fields and screens the game's
// scripts read, as the editor would have saved them.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using WhiteCat.Tween;

/// <summary>
/// Builds each scene's objects in code and hands the builders to Engine. Register must run before
/// any scene is loaded, since Engine.LoadScene only logs an error for a name it doesn't know.
/// Builders run while Engine is loading, so Awake waits until the whole scene exists with every
/// field below set.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The one value given as GameID to WebManager, CrossPromotionManager and
    /// VideoRewardDataBaseManager in the main menu.
    /// </summary>
    public const int GameID = 7;

    public static void Register()
    {
        Engine.RegisterScene("Loading", BuildLoading);
        Engine.RegisterScene("MainMenu", BuildMainMenu);
        // Mission1 to Mission4 share one builder, so every mission scene has the same objects.
        // These names are the LevelName values of the level list built in BuildMainMenu.
        for (int i = 1; i <= 4; i++) Engine.RegisterScene("Mission" + i, BuildMission);
    }

    /// <summary>
    /// Creates a named object, parents it before setting its active flag, and returns it; a null
    /// parent leaves it at the scene root.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        // A child keeps its own flag true but counts as inactive while its screen is hidden, since
        // activeness in the hierarchy follows the parent.
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// The Loading scene holds only an active PlayTweenLoading, with its bar and progress text as
    /// children.
    /// </summary>
    static void BuildLoading()
    {
        PlayTweenLoading loading = Add<PlayTweenLoading>("PlayTweenLoading");
        loading.loadingBar = Add<Image>("Loading_Bar", loading.gameObject);
        loading.progessText = Add<TextMeshProUGUI>("Progress_Text", loading.gameObject);
    }

    static void BuildMainMenu()
    {
        Add<DataManager>("DataManager");
        Add<GameManager>("GameManager");
        Add<WebManager>("WebManager").GameID = GameID;
        Add<AdsManager>("AdsManager");
        Add<DialogManager>("DialogManager");
        Add<CrossPromotionManager>("CrossPromotionManager").GameID = GameID;
        Add<VedioRewardManager>("VedioRewardManager");
        Add<VideoRewardDataBaseManager>("VideoRewardDataBaseManager").GameID = GameID;
        Add<InAppManager>("InAppManager");
        FortuneWheelManager wheel = Add<FortuneWheelManager>("FortuneWheelManager");
        wheel.spinChanceText = Add<TextMeshProUGUI>("Spin_Chance_Text", wheel.gameObject);
        Add<WeaponManger>("WeaponManger");
        Add<ObjectiveManager>("ObjectiveManager");

        // Every screen starts inactive and is named so that GameManager.PanelName finds it:
        // MAIN_MENU gives Main_Menu_Screen. Resources.FindObjectsOfTypeAll also returns inactive
        // objects, which is how GetAllNguiPanels collects them.
        MainMenuController menu = Add<MainMenuController>("Main_Menu_Screen", null, false);
        menu.soundOnButton = Make("Sound_On_Button", menu.gameObject);
        menu.soundOFFButton = Make("Sound_Off_Button", menu.gameObject);
        menu.musicOnButton = Make("Music_On_Button", menu.gameObject);
        menu.musicOFFButton = Make("Music_Off_Button", menu.gameObject);
        menu.removeAdsButton = Make("Remove_Ads_Button", menu.gameObject);
        menu.CrossPromoPanel = Make("Cross_Promo_Panel", menu.gameObject);
        // The events are GameManager.State values whose screens this method builds,
        // LEVEL_SELECTION being Level_Selection_Screen.
        menu.playButtonEvent = GameManager.State.LEVEL_SELECTION;
        menu.settingButtonEvent = GameManager.State.SETTING;
        menu.StoreButtonEvent = GameManager.State.STORE;
        menu.BonusButtonEvent = GameManager.State.BONUS;

        SettingController settings = Add<SettingController>("Setting_Screen", null, false);
        settings.SoundSlider = Add<Slider>("Sound_Slider", settings.gameObject);
        settings.musicSlider = Add<Slider>("Music_Slider", settings.gameObject);
        settings.mainMenuButtonEvent = GameManager.State.MAIN_MENU;
        // The setting screen carries a second MainMenuController, flagged isSettingScreen, whose
        // only object field set is its own remove-ads button.
        MainMenuController settingsMenu = settings.gameObject.AddComponent<MainMenuController>();
        settingsMenu.isSettingScreen = true;
        settingsMenu.removeAdsButton = Make("Settings_Remove_Ads_Button", settings.gameObject);

        LevelController levels = Add<LevelController>("Level_Selection_Screen", null, false);
        levels.guiLevelList = new List<LevelController.GUILevel>();
        for (int i = 1; i <= 4; i++)
        {
            GameObject button = Make("Level" + i + "_Button", levels.gameObject);
            button.AddComponent<Button>();
            // Each entry is derived from i. For i = 3 it names scene Mission3, has totalLevelTime
            // 15 and levelPrice 200, and is not free; only i = 1 is free, at price 0. The info,
            // name and price texts are children of the level's button.
            levels.guiLevelList.Add(new LevelController.GUILevel
            {
                LevelName = "Mission" + i,
                LevelDiscription = "Mission " + i + ": hold the base until the time runs out",
                isTimeBase = true,
                totalLevelTime = 5 * i,
                isFree = i == 1,
                levelPrice = 100 * (i - 1),
                selectButton = button,
                levelInfo = Add<TextMeshProUGUI>("Level" + i + "_Info", button),
                levelName = Add<TextMeshProUGUI>("Level" + i + "_Name", button),
                levelPriceText = Add<TextMeshProUGUI>("Level" + i + "_Price", button),
            });
        }

        BuildGunSelection();

        // Loading_Screen is built here and again in every mission, since a scene load destroys
        // every object whose root isn't kept on load.
        BuildLoadingScreen();

        Add<StoreController>("Store_Screen", null, false);
        Add<CoinStoreController>("Coin_Store_Screen", null, false);
        Add<BonusController>("Bonus_Screen", null, false);
        Add<HelpController>("Help_Screen", null, false);
        Add<GameObjectiveController>("Game_Objective_Screen", null, false);

        // The two states differ per scene: in missions both are GAME_PLAY.
        StateChanger changer = Add<StateChanger>("StateChanger");
        changer.mainMenuState = GameManager.State.MAIN_MENU;
        changer.FromGameOverState = GameManager.State.LEVEL_SELECTION;
    }

    /// <summary>
    /// Builds the gun screen: seven guns, each an object under Button_Screen_Panel with a Text
    /// name, plus the extra objects that four of them need.
    /// </summary>
    static void BuildGunSelection()
    {
        CharacterSelectionController guns = Add<CharacterSelectionController>("Character_Selection_Screen", null, false);
        GameObject screen = guns.gameObject;
        guns.screenName = ScreenName.BUTTON_SCREEN;
        guns.panelButtonScreen = Make("Button_Screen_Panel", screen);
        guns.textTotalCoin = Add<TextMeshProUGUI>("Total_Coin_Text", screen);
        guns.textTotalGernade = Add<TextMeshProUGUI>("Total_Gernade_Text", screen);
        guns.gernadeInfoText = Add<TextMeshProUGUI>("Gernade_Info_Text", screen);
        guns.gernadeInfoText.gameObject.AddComponent<TextFlicker>();
        guns.GernadePrice = 10;
        guns.guiCharacterList = new List<CharacterSelectionController.GUICharacter>();
        // Indices run from 0 while object names run from 1, so index 1 is Gun2 and index 5 is
        // Gun6; only index 0 is free.
        string[] names = { "Pistol", "Revolver", "Shotgun", "Rifle", "Mystery Gun", "Sniper", "Minigun" };
        for (int i = 0; i < names.Length; i++)
        {
            CharacterSelectionController.GUICharacter gun = new CharacterSelectionController.GUICharacter
            {
                CharacterName = names[i],
                charaterGameObject = Make("Gun" + (i + 1), guns.panelButtonScreen),
                isFree = i == 0,
                isDisplayName = true,
            };
            gun.textItemName = Add<Text>("Gun" + (i + 1) + "_Name", gun.charaterGameObject);
            if (i == 1)
            {
                gun.isplaceReview = true;
                // The review object is a child of the screen, not of the gun.
                gun.ReviewSprite = Make("Gun2_Review", screen);
            }
            if (i == 4)
            {
                gun.isMystricDisableItem = true;
                gun.MystryNguiSprite = Make("Gun5_Mystery", guns.panelButtonScreen, false);
            }
            if (i == 5)
            {
                // Gun6 alone has a price, 25, shown in Gun6_Price, and it has two buttons plus a
                // flickering info text.
                gun.characterPrice = 25;
                gun.isDisplayPrice = true;
                gun.textItemPrice = Add<Text>("Gun6_Price", gun.charaterGameObject);
                gun.isSecodBuyButton = true;
                gun.firstBuyButton = Make("Gun6_Buy_Button", gun.charaterGameObject);
                gun.SecondBuyButton = Make("Gun6_Play_Button", gun.charaterGameObject);
                gun.textItemInfo = Add<TextMeshProUGUI>("Gun6_Info_Text", gun.charaterGameObject);
                gun.textItemInfo.gameObject.AddComponent<TextFlicker>();
            }
            guns.guiCharacterList.Add(gun);
        }
    }

    /// <summary>
    /// Builds each mission scene: the game play screen with its pause controls, objective texts and
    /// tweens, an ORTimer, the game over screen, the loading screen, a player and a cop.
    /// </summary>
    static void BuildMission()
    {
        GamePlayController play = Add<GamePlayController>("Game_Play_Screen", null, false);
        GameObject screen = play.gameObject;
        play.PausePanel = Make("Pause_Panel", screen, false);
        play.PauseButton = Make("Pause_Button", screen);
        play.ObjectiveText = Add<TextMeshProUGUI>("Objective_Text", screen);
        play.objectiveShow = Tween(play.ObjectiveText.gameObject);
        play.ObjectiveCompleteText = Add<TextMeshProUGUI>("Objective_Complete_Text", screen);
        play.ObjectiveComplete = Tween(play.ObjectiveCompleteText.gameObject);
        play.portalfade = Tween(Make("Portal_Fade", screen));

        // The timer lives under the game play screen, so it is inactive until that screen is
        // shown. It is set to Manual start and Descending order, its text sits two levels down
        // under Timer_Ring, and its one listener is the screen itself.
        ORTimer timer = Add<ORTimer>("ORTimer", screen);
        timer.startOn = ORTimerStart.Manual;
        timer.OrderMode = ORTimerOrder.Descending;
        timer.TimerObject = Make("Timer_Ring", timer.gameObject);
        timer.TimerText = Add<TextMeshProUGUI>("Timer_Text", timer.TimerObject);
        timer.listeners = new[] { screen };

        GameOverController over = Add<GameOverController>("Game_Over_Screen", null, false);
        over.TitleText = Add<TextMeshProUGUI>("Title_Text", over.gameObject);
        over.totalKillText = Add<Text>("Total_Kill_Text", over.gameObject);
        over.scoreText = Add<Text>("Score_Text", over.gameObject);
        over.highScoreText = Add<Text>("High_Score_Text", over.gameObject);

        BuildLoadingScreen();

        Add<PlayerWeapons>("Player");
        AI cop = Add<AI>("Cop");
        // Cop_Model is a child of Cop, and its AnimationEvents gets the parent's AI component.
        Add<AnimationEvents>("Cop_Model", cop.gameObject).cop = cop;

        StateChanger changer = Add<StateChanger>("StateChanger");
        changer.mainMenuState = GameManager.State.GAME_PLAY;
        changer.FromGameOverState = GameManager.State.GAME_PLAY;
    }

    /// <summary>
    /// Shared by the MainMenu and mission builders. The screen starts inactive, with its bar and
    /// progress text as children.
    /// </summary>
    static void BuildLoadingScreen()
    {
        LoadingController loading = Add<LoadingController>("Loading_Screen", null, false);
        loading.loadingBar = Add<Image>("Loading_Bar", loading.gameObject);
        loading.progessText = Add<TextMeshProUGUI>("Progress_Text", loading.gameObject);
    }

    /// <summary>
    /// Adds a Tweener that starts disabled and returns it so the caller can keep it in a field.
    /// </summary>
    static Tweener Tween(GameObject go)
    {
        Tweener tween = go.AddComponent<Tweener>();
        tween.enabled = false;
        return tween;
    }
}
