/*
 * Loads the MainMenu scene asynchronously and reports its progress to a fill bar and a percentage
 * text every frame until loading completes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;

public class PlayTweenLoading : MonoBehaviour 
{

	public delegate void ProgressDelegate(float progress);

	// UI Element
	public Image loadingBar;
	public TextMeshProUGUI progessText;


	// Use this for initialization
	void Start () 
	{
		StartCoroutine(DisplayLoadingScreen(OnLoadLevelProgressUpdate));
	}

	IEnumerator DisplayLoadingScreen(ProgressDelegate progressDelegate)
	{

		AsyncOperation async = Application.LoadLevelAsync("MainMenu");

		while(!async.isDone)
		{
			progressDelegate(async.progress);
			yield return null;
		}

	}

	void OnLoadLevelProgressUpdate(float progress)
	{
		// The 0.1 offset lets the bar reach full when async progress tops out at 0.9. For example,
		// a progress of 0.45 fills 0.55 and shows "55 %".
		loadingBar.fillAmount = progress + 0.1f;
		progessText.text = Mathf.Floor(loadingBar.fillAmount* 100)+ " %";
	}
	
}
