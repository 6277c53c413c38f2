/*
 * Shows one screen per game state. GetAllNguiPanels maps each State to the scene object named by
 * PanelName, and ChangeState sends Exit to the current screen, hides every mapped screen but the
 * target, then sends Init to it. The map must be filled after the scene is built, since
 * ChangeState touches only screens already in it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows one screen at a time. Each state's screen is the GameObject named after it, e.g.
/// CHARACTER_SELECTION is "Character_Selection_Screen".
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public enum State
	{
		MAIN_MENU, SETTING, LEVEL_SELECTION, CHARACTER_SELECTION, LOADING, GAME_PLAY,
		GAME_OVER, STORE, COIN_STORE, BONUS, HELP, GAME_OBJECTIVE
	}

	public GameObject GamePlayControllerGO;

	State currentState;

	Dictionary<State, GameObject> panels = new Dictionary<State, GameObject>();

	public State GetCurrentActiveState
	{
		get { return currentState; }
	}

	/// <summary>
	/// Gathers the screens of the loaded scene, active or not.
	/// </summary>
	public void GetAllNguiPanels()
	{
		panels.Clear();
		GameObject[] all = Resources.FindObjectsOfTypeAll<GameObject>();
		foreach (State state in Enum.GetValues(typeof(State)))
		{
			string name = PanelName(state);
			foreach (GameObject panel in all)
			{
				if (panel.name == name)
				{
					// If several objects share the name, the last one found wins.
					panels[state] = panel;
				}
			}
		}
	}

	static string PanelName(State state)
	{
		string name = string.Empty;
		foreach (string word in state.ToString().Split('_'))
		{
			// Keeps each word's first letter and lowercases the rest: GAME_OVER gives
			// Game_Over_Screen.
			name += word.Substring(0, 1) + word.Substring(1).ToLower() + "_";
		}
		return name + "Screen";
	}

	public void ChangeState(State state)
	{
		Debug.Log("ChangeState " + currentState + " -> " + state);
		GameObject current;
		if (panels.TryGetValue(currentState, out current) && current != null)
		{
			current.SendMessage("Exit", SendMessageOptions.DontRequireReceiver);
		}

		foreach (KeyValuePair<State, GameObject> panel in panels)
		{
			panel.Value.SetActive(panel.Key == state);
		}
		currentState = state;

		GameObject next;
		if (panels.TryGetValue(state, out next))
		{
			next.SendMessage("Init", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void PurchaseSucessFromGamePlay()
	{
		GamePlayControllerGO.GetComponent<GamePlayController>().PurchaseSucess();
	}
}
