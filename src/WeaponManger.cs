using UnityEngine;

/// <summary>
/// The player's grenades and selected weapon, kept in PlayerPrefs.
/// </summary>
public class WeaponManger : Singleton<WeaponManger>
{
	public int TotalGernades
	{
		get { return PlayerPrefs.GetInt("TotalGernades"); }
		set { PlayerPrefs.SetInt("TotalGernades", value); }
	}

	public int SelectedWeapon
	{
		get { return PlayerPrefs.GetInt("SelectedWeapon"); }
		set { PlayerPrefs.SetInt("SelectedWeapon", value); }
	}
}
