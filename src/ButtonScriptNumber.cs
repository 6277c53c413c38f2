using UnityEngine;

/// <summary>
/// This Script is use to define which button is pressed
/// </summary>


public class ButtonScriptNumber : MonoBehaviour {
	/// <summary>
	/// This number identifies which button was pressed and defaults to 1.
	/// </summary>
	public int ButtonNumber = 1;

}
