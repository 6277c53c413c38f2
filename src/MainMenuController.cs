/*
 * Drives the main and settings menus. Init either sets the sound and music toggle buttons or
 * pushes the stored volumes into MasterAudio, depending on isSettingScreen. It also hands the
 * remove-ads button to DataManager and hides it once ads are bought. The navigation buttons pass
 * inspector-chosen GameManager states to ChangeState.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuController : MonoBehaviour {

	public bool isSettingScreen;

	public GameObject soundOnButton;
	public GameObject soundOFFButton;
	public GameObject musicOnButton;
	public GameObject musicOFFButton;

	public GameObject removeAdsButton;

	public GameObject CrossPromoPanel;


	public GameManager.State playButtonEvent;
	public GameManager.State settingButtonEvent;
	public GameManager.State StoreButtonEvent;

	public GameManager.State BonusButtonEvent;

	public void Init()
	{
		if(!isSettingScreen)
		{
			// In the main menu a value of exactly 0 counts as off and any other value as on.
			SetSoundMusicValue();
		}
		else
		{
			SetSoundMusicValueSettingScreen();
		}

		// DataManager keeps this reference, presumably for hiding the button later; here it is
		// hidden only when IsAdsPurchased equals 1.
		Singleton<DataManager>.Instance.removeBtn = removeAdsButton;
		HideAdsButton();
		Singleton<AdsManager>.Instance.DisplayBannerAds();
		

	}
	
	public void Exit()
	{
		
	}


	void HideAdsButton()
	{
		if(Singleton<DataManager>.Instance.IsAdsPurchased == 1)
		{
			removeAdsButton.SetActive(false);
		}
	}

	void SetSoundMusicValueSettingScreen()
	{

		// Only the settings variant applies the volumes to MasterAudio; the main variant only
		// updates buttons.
		DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = Singleton<DataManager>.Instance.GameSoundValue;
		DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = Singleton<DataManager>.Instance.GameMusicValue;

	}

	void SetSoundMusicValue()
	{

		if(Singleton<DataManager>.Instance.GameMusicValue == 0)
		{
			musicOFFButton.SetActive(true);
			musicOnButton.SetActive(false);
		}
		else
		{
			musicOFFButton.SetActive(false);
			musicOnButton.SetActive(true);
		}
		
		if(Singleton<DataManager>.Instance.GameSoundValue == 0)
		{
			soundOFFButton.SetActive(true);
			soundOnButton.SetActive(false);
		}
		else
		{
			soundOFFButton.SetActive(false);
			soundOnButton.SetActive(true);
		}

	}
	public void OnPlayButtonClick()
	{
		GameManager.Instance.ChangeState(playButtonEvent);
	}
	
	public void OnSettingButtonClick()
	{
		GameManager.Instance.ChangeState(settingButtonEvent);
	}

	/// <summary>
	/// The "off" button is the one shown while muted, so clicking it turns music on by storing 1
	/// and showing the "on" button. The three handlers below follow the same pattern. They only
	/// store the value and swap buttons; they do not set MasterAudio themselves.
	/// </summary>
	public void OnMusicOffButtonClick()
	{
		musicOFFButton.SetActive(false);
		musicOnButton.SetActive(true);
		Singleton<DataManager>.Instance.GameMusicValue = 1;
		
	}	
	
	public void OnMusicOnButtonClick()
	{
		musicOFFButton.SetActive(true);
		musicOnButton.SetActive(false);
		Singleton<DataManager>.Instance.GameMusicValue = 0;
		
	}


	public void OnSoundOffButtonClick()
	{
		soundOFFButton.SetActive(false);
		soundOnButton.SetActive(true);
		Singleton<DataManager>.Instance.GameSoundValue = 1;
		
	}	
	
	public void OnSoundOnButtonClick()
	{
		soundOFFButton.SetActive(true);
		soundOnButton.SetActive(false);
		Singleton<DataManager>.Instance.GameSoundValue = 0;
		
	}

	public void OnLeaderBoardButtonClick()
	{
		Debug.Log("  Leader Board ");
		
	}


	public void OnRemoveAdsButtonClick()
	{
		Debug.Log("  OnREmove ads button ");
		InAppManager.Instance.PurchaseItem("com.melrolia.armyfpspix.noads");


		
	}


	public void OnFaceBookButtonClick()
	{
	}

	public void OnCross_Promo_Close_ButtonClick()
	{
		CrossPromoPanel.SetActive(false);
	}

	public void On_Cross_Promo_GetPlay_ButtonClick()
	{
		// The URL is trimmed so leading or trailing whitespace in the configured value does not
		// reach OpenURL.
		Application.OpenURL(Singleton<CrossPromotionManager>.Instance.crossPromotionInfo.URL.Trim());
	}

	public void OnBonusButtonClick()
	{
		
		// The flag is set before the state change so the next screen can read it.
		Singleton<DataManager>.Instance.isSpinMenu = true;
		GameManager.Instance.ChangeState(BonusButtonEvent);
	}
	public void OnMoreButtonClick()
	{
		Debug.Log("  More Button ");
		
		Singleton<AdsManager>.Instance.ShowFullScreenAds();
	}


	public void OnStoreButtonClick()
	{
		GameManager.Instance.ChangeState(StoreButtonEvent);
	}

}
