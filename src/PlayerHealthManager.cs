/*
 * Runs the player's health, refill, loss and win flow for a mission. decreaseHealth lowers health
 * 5 points per call and scales the health bar to the remaining fraction. Each frame,
 * checkGameOverDialogue watches for that bar to reach zero while Update watches for the 23rd kill.
 * Either ending banks the earned cash into the stored Cash total, shows results and an
 * interstitial ad, and sets isGameOver so it happens once. Before that, a refill costing 100
 * earned cash and a rewarded video resets health to full.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class PlayerHealthManager : MonoBehaviour
{

	public float cur_Health; 
	public float max_Health = 100f;
	public GameObject HealthBar;
	public GameObject MissionDialogue;
	public GameObject GameOverDialogue;
	public GameObject AdConfirmationdialogue;
	public GameObject YouWinDialogue;
	public GameObject LoadingScreen;
	public Button zoomButton;
	public GameObject scope;

	public float calc_Health;

	public Gun gunzooming;

	public GunHanddle gun;

	public Text EKText; 
	public Text HeadshotText;
	public Text EarnedCashText;

	public Text WinEKText;
	public Text WinHeadshotText;
	public Text WinEarnedCashText;

	private bool isGameOver;
	public Button buyEnabledButton;
	public Text Info;
	public bool showaddOnce;
	void Start ()
	{
		
		//refreshing headshot counter after every game
		Hit_Head.Headshot = 0;

		isGameOver = false;

		GameOverDialogue.SetActive (false);

		AdConfirmationdialogue.SetActive (false);

		YouWinDialogue.SetActive (false);

		LoadingScreen.SetActive (false);
		//start mission by setting all the gameobject false accept mission dialogue
		MissionDialogue.SetActive (true);

		cur_Health = max_Health;
		showaddOnce = false;
	}

	void Update ()
	{
			checkGameOverDialogue();
			
		// The refill button is usable only while at least 100 earned cash is held and a rewarded
		// video is loaded, checked again each frame.
		if (DeadEnemiesCounter.earnedcash >= 100 && GoogleAdsManager.Instance.rewardBasedVideo.IsLoaded()) {
			buyEnabledButton.interactable = true;
		} else {
			buyEnabledButton.interactable = false;
		}

		// 23 is the kill total after GameStart's boss; isGameOver, set by either ending, stops
		// this from firing again or after a loss.
		if (DamageManager.deadEnemies >= 23 & !isGameOver) {
			showYouWinDialogue ();
		}
	}

	public void decreaseHealth ()
	{
		cur_Health -= 5f;

		// With max_Health 100, twenty calls take health from 100 to 0 and the fraction to 0; any
		// further call goes negative and setHealthBar clamps it back to 0.
		calc_Health = cur_Health / max_Health;

		setHealthBar (calc_Health);
	}

	public void setHealthBar (float myHealth)
	{
		//setting the health bar to whatever its health is on the screen
		HealthBar.transform.localScale = new Vector3 (Mathf.Clamp (myHealth, 0f, 1f), HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
	}

	public void clickZoomButton(){

		//calling zoom function to start zooming
		gun.ZoomToggle ();

		//disabling and enabling scope 
		if (scope.activeSelf) {
			
			scope.SetActive (false);

		} else {
		
			scope.SetActive (true); 

		}
	}

	public void clickshootbutton(){

		gun.Shoot ();
		// While zoomed, each shot hides the scope and locks the zoom button for 0.3 seconds
		// through shootingDelay.
		if (gunzooming.Zooming) {
			StartCoroutine (shootingDelay ());
		}

	}
	public void checkGameOverDialogue(){
	
		// Exact comparison works because setHealthBar clamps the scale, so a fraction at or below
		// zero is stored as exactly 0.
		if (HealthBar.transform.localScale.x == 0f && !isGameOver) {
			gunzooming.Zooming = false;
			MissionDialogue.SetActive (false);
			GameOverDialogue.SetActive (true);

			EKText.text = DamageManager.deadEnemies.ToString ();
			HeadshotText.text = "" + Hit_Head.Headshot;
			EarnedCashText.text = " " + DeadEnemiesCounter.earnedcash;
			// Earned cash is added to the persistent Cash total here and in showYouWinDialogue;
			// isGameOver keeps each ending from adding it twice.
			PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + DeadEnemiesCounter.earnedcash);

			AudioListener.pause = true;

			GoogleAdsManager.Instance.ShowInterstitial ();

			isGameOver = true;
			Time.timeScale=0f;
				}
		}
		public void clickRetryGameOver(){
		// Time is unfrozen first, since the loading coroutine waits in scaled time.
		Time.timeScale = 1f;
		AudioListener.pause = false;

		LoadingScreen.SetActive (true);
		StartCoroutine (showLoadingRetry ());
				
		}
		public void clickHomeGameOver(){
		Time.timeScale = 1f;
		AudioListener.pause = false;
		LoadingScreen.SetActive (true);
		StartCoroutine (showLoadingMain ());
				
		}

	public void clickBuyHealth(){
	

		AdConfirmationdialogue.SetActive (true);
	MissionDialogue.SetActive (false);
	// Time stays frozen until clickWatchVideo or clickCancel sets the scale back to 1.
	Time.timeScale = 0f;


	}

	public void clickWatchVideo(){

		GoogleAdsManager.Instance.ShowRewardBasedVideo ();
		// Time must run again before healthFilled starts, or its 3-second message would never
		// clear; below, for example, 130 earned cash drops to 30.
		Time.timeScale = 1f;
		StartCoroutine (healthFilled ());
		//setting health to max
		HealthBar.transform.localScale = new Vector3 (1, HealthBar.transform.localScale.y, HealthBar.transform.localScale.z);
		//reducing the cash
		DeadEnemiesCounter.earnedcash = DeadEnemiesCounter.earnedcash - 100;
		//usual phenomena
		cur_Health = max_Health;
		//changing the panels
		AdConfirmationdialogue.SetActive (false); 
		MissionDialogue.SetActive (true);
	}
	public void clickCancel(){

		Time.timeScale = 1f;
		AdConfirmationdialogue.SetActive (false);
		MissionDialogue.SetActive (true);
	}

IEnumerator shootingDelay(){
			scope.SetActive (false);
		zoomButton.interactable = false;
		yield return new WaitForSeconds (0.3f);
			scope.SetActive (true);
		zoomButton.interactable = true;
	}
		IEnumerator healthFilled(){
		Info.text = "Health Refilled ";
		yield return new WaitForSeconds (3f);
		Info.text = "";

	}

	public void showYouWinDialogue(){
	
		YouWinDialogue.SetActive (true);
		MissionDialogue.SetActive (false);

		WinEKText.text = DamageManager.deadEnemies.ToString();
		WinHeadshotText.text = "" + Hit_Head.Headshot;
		WinEarnedCashText.text = " " + DeadEnemiesCounter.earnedcash;

		PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") + DeadEnemiesCounter.earnedcash);
		GoogleAdsManager.Instance.ShowInterstitial ();
		isGameOver = true;
	}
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
