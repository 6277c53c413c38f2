using UnityEngine;

/// <summary>
/// This picks the first state when the menu scene loads, then clears isFromGameOver so only the
/// next load after game over is affected.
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
			GameManager.Instance.ChangeState(mainMenuState);
		}
		else
		{
			GameManager.Instance.ChangeState(FromGameOverState);
		}
		Singleton<DataManager>.Instance.isFromGameOver = false;
	}


	
	void Update ()
	{

	}






}
