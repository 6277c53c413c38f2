using System.Collections;
using UnityEngine;
using TMPro;

/// <summary>
/// Shows a message on the TextMeshProUGUI beside it and blinks it a few times, ending shown.
/// </summary>
public class TextFlicker : MonoBehaviour
{
	public int blinkCount = 3;

	public float blinkInterval = 0.25f;

	public void StartBlinking(string message)
	{
		GetComponent<TextMeshProUGUI>().text = message;
		StopCoroutine("Blink");
		StartCoroutine("Blink");
	}

	IEnumerator Blink()
	{
		TextMeshProUGUI text = GetComponent<TextMeshProUGUI>();
		for (int i = 0; i < blinkCount * 2; i++)
		{
			text.enabled = !text.enabled;
			float next = Time.time + blinkInterval;
			while (Time.time < next)
			{
				yield return null;
			}
		}
		text.enabled = true;
	}
}
