/*
 * Mirrors the stored music and sound levels onto two sliders. Slider changes are written back to
 * DataManager and MasterAudio straight away. Restore, back navigation and a help toggle stored in
 * DataManager are also handled here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingController : MonoBehaviour {

	public Slider SoundSlider;
	public Slider musicSlider;
	public GameManager.State mainMenuButtonEvent;

	void Start ()
	{
		Init();
	}
	
	void Update ()
	{
		
	}
	
	public void Init()
	{
		// Setting Slider.value raises onValueChanged when it changes. If the handlers below are
		// wired to these sliders, they run here with the stored values.
		musicSlider.value = Singleton<DataManager>.Instance.GameMusicValue;
		SoundSlider.value = Singleton<DataManager>.Instance.GameSoundValue;


	}
	
	public void Exit()
	{
		
	}


	void SetSoundMusicValue()
	{
		
		DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = Singleton<DataManager>.Instance.GameSoundValue;
		DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = Singleton<DataManager>.Instance.GameMusicValue;
		
	}

	public void OnRestoreButtonClick()
	{
		Debug.Log(" :: Restore :: ");
		InAppManager.Instance.RestoreTranscation();
	}

	public void OnBackButtonClick()
	{
		GameManager.Instance.ChangeState(mainMenuButtonEvent);
	}

	public void OnMusicSliderChange(float value)
	{
		if(Singleton<DataManager>.Instance != null)
		{
			Debug.Log("value ::::::::" +value);
			// Music volume reaches MasterAudio only when DataManager exists.
			Singleton<DataManager>.Instance.GameMusicValue = value;

			DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = value;
		}
		else
		{
			Debug.LogError("Data Manager Is Missing");
		}
	}

	public void OnSoundSliderChange(float value)
	{
		if(Singleton<DataManager>.Instance != null)
		{
			Debug.Log("value ::::::::" +value);
			Singleton<DataManager>.Instance.GameSoundValue = value;

		}
		else
		{
			Debug.LogError("Data Manager Is Missing");
		}

		// Sound volume is applied even when DataManager is missing, unlike music.
		DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = value;
	}

	public void OnCreditButtonClick()
	{
		
	}
	public void OnHelpButtonClick()
	{
		
	}

	public void OnHelpToggleButtonClick(bool isToggle)
	{
		if(Singleton<DataManager>.Instance != null)
		{
			// Convert.ToString turns the bool into the text "True" or "False".
			Singleton<DataManager>.Instance.isHelp = System.Convert.ToString(isToggle);
			
		}
		else
		{
			Debug.LogError("Data Manager Is Missing");
			return;
		}
Debug.Log("isToggle ::::::::" +Singleton<DataManager>.Instance.isHelp);

	}
}
