/*
 * Builds the end-of-match results from ObjectiveManager and DataManager. The title depends on
 * isLevelComplete, and the kill total adds two counters. The best score is kept in PlayerPrefs
 * under "sumHS". On a completed mission, the next level key is unlocked through DataManager.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Results screen. On Start it fills the score texts, then asks AdsManager for a banner and a
/// full-screen ad, and DialogManager for its review prompt.
/// </summary>
public class GameOverController : MonoBehaviour {


	public int totalScore;

	public TextMeshProUGUI TitleText;

	public Text totalKillText;

	public Text scoreText;

	public Text highScoreText;



	void Start () {

		DisplayScore();

		Singleton<AdsManager>.Instance.DisplayBannerAds();
		Singleton<AdsManager>.Instance.ShowFullScreenAds();
		Singleton<DialogManager>.Instance.ShowDialogBoxOnGameOver();

	}
	
	void Update () {
	
	}

	public void Init()
	{
		
	}

	public void Exit()
	{
		
	}

	public void OnMAinMenuButtonClick()
	{

	}

	public void OnBackButtonClick()
	{
		// StateChanger reads this flag when the MainMenu scene starts, opens FromGameOverState,
		// then clears it.
		Singleton<DataManager>.Instance.isFromGameOver = true;
		 UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");

	}


	public void DisplayScore()
	{
		if(!ObjectiveManager.Instance.isLevelComplete)
		{
			TitleText.text = "Game Over";
		}
		else
		{
			TitleText.text = "Mission Complete";
		}

		// The two counters are summed before ToString, so 12 normal and 3 special kills show
		// "TOTAL KILL : 15".
		totalKillText.text = "TOTAL KILL : " + (ObjectiveManager.Instance.EnemiesKillCounter+ObjectiveManager.Instance.SpecialKillCounter).ToString();

		scoreText.text = "SCORE : " + Singleton<DataManager>.Instance.score.ToString();

		SaveHighScore();





		UnLockNextLevel();

	}



	void UnLockNextLevel()
	{
		if(!ObjectiveManager.Instance.isLevelComplete)
			return;

		// SelectedLevel holds the LevelName chosen in LevelController, and MissionN unlocks key
		// "LevelN". LevelController reads "Level" + list index, so finishing "Mission1" unlocks
		// the entry at index 1. Names outside these four unlock nothing.
		switch (Singleton<DataManager>.Instance.SelectedLevel)
		{
		case "Mission1":
			Singleton<DataManager>.Instance.SetLevel("Level1");
			break;
		case "Mission2":
			Singleton<DataManager>.Instance.SetLevel("Level2");
			break;
		case "Mission3":
			Singleton<DataManager>.Instance.SetLevel("Level3");
			break;
		case "Mission4":
			Singleton<DataManager>.Instance.SetLevel("Level4");
			break;
		}


	}

	void SaveHighScore()
	{
		// GetInt returns 0 when "sumHS" is absent. A first score of 0 writes nothing, and a score
		// equal to the stored one is not rewritten.
		int oldscore = PlayerPrefs.GetInt("sumHS");
		if(Singleton<DataManager>.Instance.score > oldscore)
		{
			oldscore = Singleton<DataManager>.Instance.score;
			PlayerPrefs.SetInt("sumHS",Singleton<DataManager>.Instance.score);
		}

		// The stored best, or the new score if it was higher.
		highScoreText.text = "HIGH SCORE : " + oldscore.ToString();
	}
}
