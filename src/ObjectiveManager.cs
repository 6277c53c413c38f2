using UnityEngine;

/// <summary>
/// Holds the selected level's objectives and the state of the mission being played.
/// </summary>
public class ObjectiveManager : Singleton<ObjectiveManager>
{
	public LevelController.GUILevel CurrentLevel;

	public bool isLevelComplete;

	public bool isTimeUp;

	public int EnemiesKillCounter;

	public int SpecialKillCounter;

	public void SetMissionData(LevelController.GUILevel level)
	{
		CurrentLevel = level;
	}

	/// <summary>
	/// Called by the mission's GamePlayController when it starts.
	/// </summary>
	public void GameStart()
	{
		isLevelComplete = false;
		isTimeUp = false;
		EnemiesKillCounter = 0;
		SpecialKillCounter = 0;

		GameManager.Instance.GamePlayControllerGO.GetComponent<GamePlayController>().ShowObjective(CurrentLevel.LevelDiscription);

		if (CurrentLevel.isTimeBase)
		{
			ORTimer.Instance.StartTimer(CurrentLevel.totalLevelTime);
		}
	}

	public void StartGameOver()
	{
		isLevelComplete = !isTimeUp;
		GameManager.Instance.ChangeState(GameManager.State.GAME_OVER);
	}
}
