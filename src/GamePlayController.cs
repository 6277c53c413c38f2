/*
 * Runs the in-match HUD. On Start it registers with GameManager, starts the objectives and applies
 * DataManager's volume values to MasterAudio. Its buttons toggle the pause panel, equip weapons
 * and start in-app purchases. Purchases use a shared currentCharacterNumber that PurchaseNow sets
 * and PurchaseSucess later reads. Character n maps to key "Character" + n and weapon n + 2.
 * Objective and portal effects run by enabling tweener components after setting their text.
 */
using UnityEngine;
using TMPro;

public class GamePlayController : MonoBehaviour {

	public GameObject PausePanel;
	public GameObject PauseButton;

	int currentCharacterNumber;

	public PlayerWeapons playerWeapon;

	public TextMeshProUGUI ObjectiveText;
	public TextMeshProUGUI ObjectiveCompleteText;


	public WhiteCat.Tween.Tweener portalfade;
	public WhiteCat.Tween.Tweener objectiveShow;
	public WhiteCat.Tween.Tweener ObjectiveComplete;







	
	void Start () {
	
		// Start checks GameManager for null, but Init and the button handlers use it directly.
		if(GameManager.Instance != null)
		{
			GameManager.Instance.GamePlayControllerGO = this.gameObject;
		}


		ObjectiveManager.Instance.GameStart();

		// PurchaseNow and PurchaseSucess read playerWeapon.currentWeapon, so a PlayerWeapons
		// component must exist in the scene.
		playerWeapon = FindObjectOfType<PlayerWeapons>();

		DarkTonic.MasterAudio.MasterAudio.MasterVolumeLevel = Singleton<DataManager>.Instance.GameSoundValue;
		DarkTonic.MasterAudio.MasterAudio.PlaylistMasterVolume = Singleton<DataManager>.Instance.GameMusicValue;


	}


	public void On_Pause_Button_Click()
	{
		Debug.Log("Pause panel");
			PausePanel.SetActive(true);
		PauseButton.SetActive(false);

	}

	public void On_UnPause_Button_Click()
	{
		PausePanel.SetActive(false);
		PauseButton.SetActive(true);
	}
	
	public void On_GameOver_Button_Click()
	{
		GameManager.Instance.ChangeState(GameManager.State.LOADING);
	}


	public void On_Buy_Character_Button_Click(int characterNum)
	{
		PurchaseNow(characterNum);
	}

	void PurchaseNow(int num)
	{
		// This is kept so PurchaseSucess, which takes no argument, knows which character was being
		// bought.
		currentCharacterNumber = num;
		// The flag is set for every button number, including owned characters, character 0 and
		// numbers outside 0–5.
		Singleton<DataManager>.Instance.isPurchaseFromGamePlay = true;
			switch (currentCharacterNumber)
			{
			// Character 0 needs no ownership check and always maps to weapon 2.
			case 0:
			Debug.Log("Buy Button press" + currentCharacterNumber);


				// A coroutine is only started when the weapon differs, so pressing the button for
				// the equipped weapon does nothing.
				if(playerWeapon.currentWeapon != 2)
				{
					
					StartCoroutine(playerWeapon.SelectWeapon(2,false,false));

				}

				break;
			case 1:
				Debug.Log("Buy Button press" + currentCharacterNumber);
				// Owned characters 1–3 equip weapon n + 2; unowned ones request the matching
				// product ID from InAppManager.
				if(Singleton<DataManager>.Instance.GetCharacter("Character1"))
				{
					
					if(playerWeapon.currentWeapon != 3)
					{
						
						StartCoroutine(playerWeapon.SelectWeapon(3,false,false));
					}
				}
				else
				{
					InAppManager.Instance.PurchaseItem("com.melrolia.armyfpspix.gun2");

				}
				break;
			case 2:
				Debug.Log("Buy Button press" + currentCharacterNumber);
				if(Singleton<DataManager>.Instance.GetCharacter("Character2"))
				{
					
					if(playerWeapon.currentWeapon != 4)
					{
						
						StartCoroutine(playerWeapon.SelectWeapon(4,false,false));
					}
				}
				else
				{
					InAppManager.Instance.PurchaseItem("com.melrolia.armyfpspix.gun3");
					
				}
				break;
			case 3:
				Debug.Log("Buy Button press" + currentCharacterNumber);
				if(Singleton<DataManager>.Instance.GetCharacter("Character3"))
				{
					
					if(playerWeapon.currentWeapon != 5)
					{
						
						StartCoroutine(playerWeapon.SelectWeapon(5,false,false));
					}
				}
				else
				{
					InAppManager.Instance.PurchaseItem("com.melrolia.armyfpspix.gun4");
					
				}
				break;
			case 4:
				Debug.Log("Buy Button press" + currentCharacterNumber);
				if(Singleton<DataManager>.Instance.GetCharacter("Character4"))
				{
					
					if(playerWeapon.currentWeapon != 6)
					{
						
						StartCoroutine(playerWeapon.SelectWeapon(6,false,false));
					}
				}
				else
				{
					
				}
				break;
			case 5:
				Debug.Log("Buy Button press" + currentCharacterNumber);
				if(Singleton<DataManager>.Instance.GetCharacter("Character5"))
				{
					
					if(playerWeapon.currentWeapon != 7)
					{
						
						StartCoroutine(playerWeapon.SelectWeapon(7,false,false));
					}
				}
				else
				{
					
				}
				break;
		}

	}


	public void Init()
	{
		GameManager.Instance.GamePlayControllerGO = this.gameObject;

	}
	

	
	public void Exit()
	{
		
	}

	public void PurchaseSucess()
	{
		Debug.Log("purchase success gun is " + currentCharacterNumber);
		// The character is recorded before the check, so the weapon is equipped whenever
		// GetCharacter then reports it owned. For example, num 2 saves "Character2" and selects
		// weapon 4.
		Singleton<DataManager>.Instance.SetCharacter("Character" + currentCharacterNumber);

		if(Singleton<DataManager>.Instance.GetCharacter("Character" + currentCharacterNumber))
		{
				if(playerWeapon.currentWeapon != currentCharacterNumber + 2)
				{
					StartCoroutine(playerWeapon.SelectWeapon(currentCharacterNumber + 2,false,false));
				}
		}
	}



	public void DoPortalFade()
	{
		// These methods only enable the tweener components; nothing in this class disables them
		// again.
		portalfade.enabled = true;
	}


	public void ShowObjective(string missionDiscription)
	{
		ObjectiveText.text = missionDiscription;
		objectiveShow.enabled = true;
	}

	//------------------------------ObjectiveComplete

	public void ShowObjectiveComplete(string txt)
	{
		ObjectiveCompleteText.text = txt;
		ObjectiveComplete.enabled = true;
	}


	void OnTimerTick(ORTimer timer) 
	{
		print("Timer tick " + timer.currentCount);
		
		// The tick count is split into minutes and seconds, so 125 gives minutes 2 and seconds 125
		// − 120 = 5, formatted "2:05".
		int minutes = Mathf.FloorToInt(timer.currentCount / 60f);
		int seconds = Mathf.FloorToInt(timer.currentCount - minutes * 60);
		
		// Counts above timer.count or below zero are shown as 0:00.
		if (timer.currentCount > timer.count || timer.currentCount < 0) 
		{
			minutes = 0;
			seconds = 0;
		}
		
		string niceTime = "Time : " + string.Format("{0:0}:{1:00}", minutes, seconds);
		
	}
	
	//Pattern Complete
	void OnTimerPatternComplete(ORTimer timer) 
	{
	}
	
	//Time is complete
	void OnTimerComplete(ORTimer timer) 
	{
	}



}
