/*
 * Runs the main menu scene by swapping panels. Play leads to level selection; picking a level
 * shows the loading screen and loads the mission scene; exit or Escape leads to a quit
 * confirmation. Update shows the stored Cash total each frame and enables the free-cash button
 * only while a rewarded video is loaded. Other handlers open store pages, share a message quoting
 * the stored cash, and toggle AudioListener.pause while swapping the two sound buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;


public class StartMainMenu : MonoBehaviour {

	public GameObject exitDialogue;
	public GameObject MainMenuDialogue;
	public GameObject LevelSelection;
	public GameObject LoadingScreen;
	public GameObject soundOnBtn;
	public GameObject soundOffBtn;
	public AudioClip Shootsound;
	public AudioClip Reloadsound;
	public Button freeCashBtn;
	public Text score;

	// Use this for initialization
	void Start () {
		AudioListener.pause = false;

		MainMenuDialogue.SetActive(true);
		LevelSelection.SetActive (false);
		exitDialogue.SetActive(false);
		LoadingScreen.SetActive (false);
		freeCashBtn.interactable = false;
	}	
	
	// Update is called once per frame
	void Update () {
		
		score.text = PlayerPrefs.GetInt ("Cash").ToString ();
		// The activeSelf check means Escape opens the exit dialogue only from the main panel; once
		// that panel is hidden, further presses do nothing.
		if (MainMenuDialogue.activeSelf && Input.GetKeyDown(KeyCode.Escape))
		{
			exitDialogue.SetActive (true); //exiting dialogue
			MainMenuDialogue.SetActive(false);
		}
		if (GoogleAdsManager.Instance.rewardBasedVideo.IsLoaded ()) {
			freeCashBtn.interactable = true;
		} else {
			freeCashBtn.interactable = false;
		}
	}
	public void clickPlay(){

		MainMenuDialogue.SetActive (false);
		LevelSelection.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (Reloadsound);
	}

	public void clickMore(){
	Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGames");
	}

	public void clickShare(){
	SocialNetworks.ShareURL("Winter Sniper American Hitman\n" + "My Best Score: " + PlayerPrefs.GetInt("Cash") + "\n\nDownload Now For Free!", 
																	"https://play.google.com/store/apps/details?id=com.examplegames.winter.sniper.american.hitman");
	}
	public void clickRate(){
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplegames.winter.sniper.american.hitman");
	}
	public void clickExit(){

	exitDialogue.SetActive (true);
	MainMenuDialogue.SetActive (false);
	}
	public void clickYes(){

	Application.Quit();
	}
	public void clickNo(){

	exitDialogue.SetActive(false);
	MainMenuDialogue.SetActive (true);
	}


	public void clickLevel(){

		GetComponent<AudioSource> ().PlayOneShot (Reloadsound);
		LevelSelection.SetActive (false);
		LoadingScreen.SetActive (true);
		StartCoroutine (showLoadingLevels ());
	}

	public void clickBack(){
	
	LevelSelection.SetActive(false);
	MainMenuDialogue.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (Reloadsound);
	}


	public void OnSoundOn(){
	
		AudioListener.pause = true;
		soundOffBtn.SetActive (true);
		soundOnBtn.SetActive (false);
	}

	public void OnSoundOff(){

		AudioListener.pause = false;
		soundOffBtn.SetActive (false);
		soundOnBtn.SetActive (true);
	}

	public void clickFreeCash(){
		GoogleAdsManager.Instance.ShowRewardBasedVideo ();
		// Adds 20 to the stored Cash total in the same call that requests the video; Update shows
		// the new total on the next frame.
		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + 20);
	}
	/// <summary>
	/// Waits 1 second under the activity indicator, shows an interstitial, waits 3 more seconds,
	/// then loads the mission scene, about 4 seconds in all.
	/// </summary>
	IEnumerator showLoadingLevels(){
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.DarkLarge);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (1);
		GoogleAdsManager.Instance.ShowInterstitial ();
		yield return new WaitForSeconds (3);
		UnityEngine.SceneManagement.SceneManager.LoadScene ("WSAH");
		
	}

}
