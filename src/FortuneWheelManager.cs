using UnityEngine;
using TMPro;

/// <summary>
/// The bonus wheel. It shows the saved spin chances, and a watched reward video adds one.
/// </summary>
public class FortuneWheelManager : Singleton<FortuneWheelManager>
{
	public TextMeshProUGUI spinChanceText;

	public void Init()
	{
		spinChanceText.text = Singleton<DataManager>.Instance.SpinWheelChance.ToString();
	}

	public void vedioRewardWin()
	{
		Singleton<DataManager>.Instance.SpinWheelChance++;
		Init();
	}
}
