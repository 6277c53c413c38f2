using UnityEngine;

public class GameObjectiveController : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	/// <summary>
	/// Objective screen entry and exit points; both are empty, so showing or leaving this screen
	/// has no effect.
	/// </summary>
	public void Init ()
	{

	}
	
	public void Exit ()
	{

	}
}
