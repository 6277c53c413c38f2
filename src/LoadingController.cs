/*
 * Loads the scene named by DataManager.SelectedLevel asynchronously when Init runs, and reports
 * each frame's progress to the fill bar and percent text.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using TMPro;

public class LoadingController : MonoBehaviour {

	public Image loadingBar; 
	public TextMeshProUGUI progessText;


	void Start ()
	{
		

	}

	void Update ()
	{
		

	}


	IEnumerator DisplayLoadingScreen(string levelName, ProgressDelegate progressDelegate)
	{
		AsyncOperation async = Application.LoadLevelAsync(levelName);
		while (!async.isDone)
		{
			progressDelegate(async.progress);
			yield return null;
		}
	}



	public void Init()
	{
		StartCoroutine(DisplayLoadingScreen(Singleton<DataManager>.Instance.SelectedLevel, OnLoadLevelProgressUpdate));

	}
	
	public void Exit()
	{
		
	}



	public delegate void ProgressDelegate(float progress);

	void OnLoadLevelProgressUpdate(float progress)
	{
		// The bar is offset by 0.1, so a progress of 0.5 fills to 0.6 and shows "60 %", and 0.9
		// shows "100 %".
		loadingBar.fillAmount = progress + .1f;
		progessText.text = Mathf.Floor(loadingBar.fillAmount * 100) + " %";
	}


}
