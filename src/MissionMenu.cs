/*
 * Handles the in-mission pause menu. Start undoes any pause left over from a previous load. Update
 * opens the pause menu on Escape only while the mission panel is up. clickPause freezes time,
 * mutes audio, shows earned and stored cash and raises an interstitial ad, and the resume, home
 * and retry handlers reverse that state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MissionMenu : MonoBehaviour {
	public GameObject PauseMenuDialogue;
	public GameObject MissionMenuDialogue;


	public GameObject LoadingScreen;
	public static bool isPaused=false;

	public Gun gunzooming;

	public Text current;
	public Text total;
	// Use this for initialization
	void Start () {
		// The retry and home handlers do not reset the static pause flags, so they are cleared
		// here on every mission load.
		AudioListener.pause = false;
		Time.timeScale = 1f;	
		isPaused = false;
		iMove.pause = false;
		LoadingScreen.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
		if (MissionMenuDialogue.activeSelf && Input.GetKeyUp(KeyCode.Escape))
		{
			clickPause();
		}
	}

	public void clickPause(){

		AudioListener.pause = true;
		MissionMenuDialogue.SetActive(false);
		PauseMenuDialogue.SetActive (true);
		isPaused = true;
		iMove.pause = true;
		current.text = "" + DeadEnemiesCounter.earnedcash;
		total.text = "" + PlayerPrefs.GetInt ("Cash");
		GoogleAdsManager.Instance.ShowInterstitial ();
		//to suspend to execution of game while the pause menu is active
		Time.timeScale = 0f;//(0 = full game freeze)
	}
	public void clickResumeInPauseMenu(){

		Time.timeScale = 1f;	
		AudioListener.pause = false;
		PauseMenuDialogue.SetActive (false); 
		MissionMenuDialogue.SetActive (true);
		isPaused = false;
		iMove.pause = false;

	}
	public void clickHomeInPauseMenu(){

		// Time scale is restored before starting the coroutine, because its WaitForSeconds counts
		// scaled time and would never finish at 0.
		Time.timeScale = 1f;
		AudioListener.pause = false;
		LoadingScreen.SetActive (true);
		StartCoroutine (showLoadingMain ());
	}
	public void clickRetryInPauseMenu(){

		Time.timeScale = 1f;
		AudioListener.pause = false;

		LoadingScreen.SetActive (true);
		StartCoroutine (showLoadingRetry ());
	}
	/// <summary>
	/// Shows the device activity indicator, waits 2 seconds, then reloads the mission scene.
	/// </summary>
	IEnumerator showLoadingRetry(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.DarkLarge);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("WSAH");
	}
	IEnumerator showLoadingMain(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.DarkLarge);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (2);
		SceneManager.LoadScene ("MainMenu");
	}
}
