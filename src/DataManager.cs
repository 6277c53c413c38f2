using UnityEngine;

/// <summary>
/// Singleton that keeps game settings and progress in PlayerPrefs, so they persist between
/// sessions, and routes purchase results to the screen that started them.
/// </summary>
public class DataManager : Singleton<DataManager>
{
    public override void Awake()
    {
        base.Awake();
    }

    public GameObject charaterSelection;

    private CharacterSelectionController characterSelectionController;

    public GameObject removeBtn;

    public bool isSpinMenu;

    public int score;

    public bool isPurchaseFromGamePlay;

    public bool isFromGameOver;

    public string HighScore
    {
        get { return PlayerPrefs.GetString("HighScore"); }
        set { PlayerPrefs.SetString("HighScore", value); }
    }

    public int IsAdsPurchased
    {
        // Reads 0 until RemoveAds stores 1, so code that checks this flag treats a fresh install
        // as not having bought ad removal.
        get { return PlayerPrefs.GetInt("IsAdsPurchased"); }
        set { PlayerPrefs.SetInt("IsAdsPurchased", value); }
    }

    public string isHelp
    {
        get { return PlayerPrefs.GetString("isHelp"); }
        set { PlayerPrefs.SetString("isHelp", value); }
    }

    public int IsSoundOn
    {
        get { return PlayerPrefs.GetInt("SoundOn"); }
        set { PlayerPrefs.SetInt("SoundOn", value); }
    }

    public int IsMusicOn
    {
        get { return PlayerPrefs.GetInt("MusicOn"); }
        set { PlayerPrefs.SetInt("MusicOn", value); }
    }

    public void RemoveAdsButton()
    {
        removeBtn.SetActive(false);
    }

    public float GameMusicValue
    {
        // The key must stay exactly as written; any change makes saved music volumes read back as
        // the 0.5 default.
        get { return PlayerPrefs.GetFloat("GameMusicVaue", 0.5f); }
        set { PlayerPrefs.SetFloat("GameMusicVaue", value); }
    }

    public float GameSoundValue
    {
        get { return PlayerPrefs.GetFloat("GameSoundValue", 0.5f); }
        set { PlayerPrefs.SetFloat("GameSoundValue", value); }
    }

    public string SelectedLevel
    {
        get { return PlayerPrefs.GetString("SelectedLevel"); }
        set { PlayerPrefs.SetString("SelectedLevel", value); }
    }

    public bool GetCharacter(string val)
    {
        // A missing key reads as 0, so unowned is false and any nonzero value is true; levels
        // share the same key space, so one name used for both would collide.
        return PlayerPrefs.GetInt(val) == 0 ? false : true;
    }

    public void SetCharacter(string val)
    {
        PlayerPrefs.SetInt(val, 1);
    }

    public bool GetLevel(string val)
    {
        return PlayerPrefs.GetInt(val) == 0 ? false : true;
    }

    public void SetLevel(string val)
    {
        PlayerPrefs.SetInt(val, 1);
    }

    public int SelectedItem {
        get { return PlayerPrefs.GetInt("SelectedItem", 0); }
        set { PlayerPrefs.SetInt("SelectedItem",value); }
    }

    public int SpinWheelChance
    {
        // Unset keys read as 1, so a new player starts with one spin and one coin.
        get { return PlayerPrefs.GetInt("SpinWheelChance", 1); }
        set { PlayerPrefs.SetInt("SpinWheelChance", value); }
    }

    public int TotalCoin
    {
        get { return PlayerPrefs.GetInt("TotalCoin", 1); }
        set { PlayerPrefs.SetInt("TotalCoin", value); }
    }
    public void ItemPurchase() {
        Debug.Log("ItemPurchase  Mehtod started");
        // During GAME_PLAY, success goes to GameManager; in any other state it goes to the
        // CharacterSelectionController on charaterSelection, which must be assigned and carry that
        // component.
        if (GameManager.Instance.GetCurrentActiveState == GameManager.State.GAME_PLAY)
        {
            GameManager.Instance.PurchaseSucessFromGamePlay();
            Debug.Log("Item   ------- > Purach From GamePlay");
        }else
            {
            characterSelectionController = charaterSelection.GetComponent<CharacterSelectionController>();

            characterSelectionController.PurchaseSucess();
            Debug.Log("Item   ------- > Purach From Character Selection");
        }

    }




    public void RemoveAds()
    {
        // The flag is saved before the button is hidden, so ad removal is stored even if removeBtn
        // is unassigned and hiding it throws.
        IsAdsPurchased = 1;
        // Call Remove Ads Method
        RemoveAdsButton();
        Debug.Log("Ads   ------- > is Remove");
    }
}
