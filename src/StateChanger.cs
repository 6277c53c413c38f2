using UnityEngine;

/// <summary>
/// This picks the first state when the scene loads, mainMenuState on a fresh start and
/// FromGameOverState after a game over, then clears isFromGameOver so only the next load after
/// game over is affected.
/// </summary>
public class StateChanger : MonoBehaviour {

public	GameManager.State mainMenuState;
public	GameManager.State FromGameOverState;

	void Start ()
	{
			// The panels are gathered before ChangeState runs.
			GameManager.Instance.GetAllNguiPanels();

		if(Singleton<DataManager>.Instance.isFromGameOver)
		{
			GameManager.Instance.ChangeState(FromGameOverState);
		}
		else
		{
			GameManager.Instance.ChangeState(mainMenuState);
		}
		Singleton<DataManager>.Instance.isFromGameOver = false;
	}


	
	void Update ()
	{

	}






}
