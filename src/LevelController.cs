/*
 * Holds the inspector-edited level list and fills the level-select UI. Each entry gets a lock
 * state from DataManager's "Level" + index keys, plus its name and price. Choosing a level stores
 * its LevelName as DataManager.SelectedLevel and hands the whole entry to
 * ObjectiveManager.SetMissionData. The screen then changes to CHARACTER_SELECTION whether or not
 * the level was playable.
 */
using UnityEngine;
using System.Collections.Generic;
using TMPro;

public class LevelController : MonoBehaviour {

	/// <summary>
	/// One level definition. Each objective flag comes with its description texts and target count.
	/// The hidden fields hold runtime state and UI references. SetLevelData requires levelInfo,
	/// levelName and levelPriceText to be assigned, while selectButton may be null.
	/// </summary>
	[System.Serializable]
	public class GUILevel
	{
		[TextArea(1, 10)]
		public string LevelName = "Enter level name";

		[TextArea(1, 10)]
		public string LevelDiscription;

		[TextArea(1, 10)]
		public string LevelCompleteDiscription;

	 public bool isToKillEnemies;

		[TextArea(1,10)]
		public string killEnemiesDiscription;

		[TextArea(1, 10)]
		public string killEnemiesCompleteDiscription;

		public int TotalEnemiesToKill;

	 public bool isRescue;

		[TextArea(1, 10)]
		public string rescueObjectDiscription;

		[TextArea(1, 10)]
		public string rescueObjectCompleteDiscription;

		public int totalRescueObjects;

	 public bool isSpecialKill;

		[TextArea(1,10)]
		public string specialKillDiscription;
		[TextArea(1, 10)]
		public string specialKillCompleteDiscription;

		public int TotalSpecialEnemiesToKill;


	 public bool isTimeBase;

		public int totalLevelTime;

		[TextArea(1, 10)]
		public string timeUpDiscription;

	 public bool isMoveToExtraction;
		[TextArea(1, 10)]
		public string extractionDiscription;

		[TextArea(1, 10)]
		public string extractionCompleteDiscription;




		[HideInInspector]
		public int levelPrice;

		[HideInInspector]
		public bool isFree;
		[HideInInspector]
		public bool isunlock;
		[HideInInspector]
		public bool iscomplete;
		[HideInInspector]
		public bool isSelected;

		[HideInInspector]
		public bool FoldMenu = false;

		[HideInInspector]
		public TextMeshProUGUI levelInfo;

		[HideInInspector]
		public TextMeshProUGUI levelName;

		[HideInInspector]
		public TextMeshProUGUI levelPriceText;
		[HideInInspector]
		public GameObject selectButton;


	}

	public List<GUILevel> guiLevelList = new List<GUILevel>(1);

	/// <summary>
	/// Used as the loop position in SetLevelData, so it must be 0 whenever that method starts.
	/// </summary>
	int CurrentLevelIndex = 0;
	void Start ()
	{
	



	}
	
	void Update ()
	{
		
	}


	public void Init()
	{
		SetLevelData();


	}
	
	
	
	public void Exit()
	{
		
	}


	/// <summary>
	/// CurrentLevelIndex works as the loop index, so the list order must match the "Level" + index
	/// keys. It is reset to 0 afterward so the next call starts again.
	/// </summary>
	void SetLevelData()
	{
		foreach(GUILevel GuiLevel in guiLevelList)
		{
			Debug.Log("DataManager.Instance.GetCharacter" + Singleton<DataManager>.Instance.GetLevel("Level" + (CurrentLevelIndex)));

			// Free levels skip the DataManager lookup, so their isunlock keeps whatever value it
			// already had.
			if(!GuiLevel.isFree)
			{
				GuiLevel.isunlock = Singleton<DataManager>.Instance.GetLevel("Level" + (CurrentLevelIndex));
			}



			// Both blocks can run for one entry. A locked, non-free but complete level first gets
			// "Lock" and a disabled button. The second block then clears the text and re-enables
			// the button, so the later block wins.
			if(!GuiLevel.isunlock && !GuiLevel.isFree)
			{
				
				GuiLevel.levelInfo.text = "Lock";
				if(GuiLevel.selectButton != null)
				{
					GuiLevel.selectButton.GetComponent<UnityEngine.UI.Button>().interactable = false;
				}
			}

			if(GuiLevel.isunlock || GuiLevel.iscomplete || GuiLevel.isFree)
			{
				GuiLevel.levelInfo.text = string.Empty;
				if(GuiLevel.selectButton != null)
				{
					GuiLevel.selectButton.GetComponent<UnityEngine.UI.Button>().interactable = true;
				}
			}

			// CurrentLevelIndex tracks the loop, so this entry is the same object as GuiLevel.
			GuiLevel.levelName.text = guiLevelList[CurrentLevelIndex].LevelName;
			GuiLevel.levelPriceText.text = "Price :- " + (guiLevelList[CurrentLevelIndex].levelPrice).ToString();

			CurrentLevelIndex++;

		}
		CurrentLevelIndex = 0;


	}



	void GotoNextScreen()
	{
		GameManager.Instance.ChangeState(GameManager.State.CHARACTER_SELECTION);
	}





	public void OnLevelSelectButon(int currentSelect)
	{
		// currentSelect is not range-checked, so a button index at or beyond Count throws.
		if(guiLevelList.Count > 0)
		{
			if(guiLevelList[currentSelect].isFree || guiLevelList[currentSelect].isunlock)
			{
				
				// LoadingController loads the scene with this name, and GameOverController matches
				// it against "Mission1" to "Mission4". LevelName must therefore be a scene name.
				Singleton<DataManager>.Instance.SelectedLevel = guiLevelList[currentSelect].LevelName;
				
				ObjectiveManager.Instance.SetMissionData(guiLevelList[currentSelect]);
				
			}
			// A locked choice leaves the previous SelectedLevel and mission data in place.
			UnityEngine.Debug.Log("Current Select Button" + currentSelect + "Selected Level Name" + Singleton<DataManager>.Instance.SelectedLevel);
		}


		GotoNextScreen();
		
	}



	public void OnBackButtonClick()
	{
		GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
		
	}

	void AddNew()
	{
		guiLevelList.Add(new GUILevel());
	}

	void Remove(int index)
	{
		// RemoveAt throws ArgumentOutOfRangeException for an index outside the list.
		guiLevelList.RemoveAt(index);
	}

}
