/*
 * Plays the game from the main menu through Host commands and checks console output, labels,
 * static counters and saved prefs. The JobTests constructor sends Console to a fresh writer and
 * resets prefs, the ad flag, the quit flag, time scale and audio pause before Host.Start, and Run
 * clears that writer so each call returns only its own commands' output. Parallel runs are off
 * because the engine, input, time and game counters are static. RuleTests calls DamageManager
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each job played from the start, through the host's commands and the player loop.
/// </summary>
public class JobTests {

	readonly StringWriter output = new StringWriter ();

	public JobTests () {
		Console.SetOut (output);
		PlayerPrefs.DeleteAll ();
		GoogleAdsManager.Instance.rewardBasedVideo.loaded = true;
		Engine.quit = false;
		Time.timeScale = 1f;
		AudioListener.pause = false;
		Host.Start ();
	}

	string Run (params string[] commands) {
		output.GetStringBuilder ().Clear ();
		foreach (string command in commands)
			Host.Command (command);
		return output.ToString ();
	}

	void Shoot (int times) {
		Run (Enumerable.Repeat ("click Shoot", times).ToArray ());
	}

	/// <summary>
	/// Play and Level1 take a frame each; wait 4.1 rounds to 82 frames, enough for the scene that
	/// the loading test sees arrive by 4 seconds.
	/// </summary>
	void EnterLevel () {
		Assert.Contains ("[scene] WSAH", Run ("click Play", "click Level1", "wait 4.1"));
	}

	/// <summary>
	/// Find sees only objects active up their whole parent chain, so Shown means visible; Label and
	/// Part throw on a hidden or absent object.
	/// </summary>
	static bool Shown (string name) => GameObject.Find (name) != null;
	static string Label (string name) => GameObject.Find (name).GetComponent<Text> ().text;
	static T Part<T> (string name) => GameObject.Find (name).GetComponent<T> ();

	[Fact]
	public void MainMenuNavigatesAndExits () {
		Run ("click Play");
		Assert.True (Shown ("Level1"));
		Assert.False (Shown ("Play"));
		Run ("click Back");
		Assert.True (Shown ("Play"));
		Run ("click Exit");
		Assert.True (Shown ("Yes"));
		Run ("click No");
		Assert.True (Shown ("Play"));
		Run ("key Escape");
		Assert.False (Shown ("Play"));
		Assert.Contains ("[quit]", Run ("click Yes"));
		Assert.True (Engine.quit);
	}

	[Fact]
	public void FreeCashNeedsLoadedVideoAndAddsTwenty () {
		PlayerPrefs.SetInt ("Cash", 50);
		Assert.Contains ("[ad] rewarded video", Run ("click FreeCash"));
		Assert.Contains ("Cash: 70", Run ("show"));
		GoogleAdsManager.Instance.rewardBasedVideo.loaded = false;
		Assert.Contains ("FreeCash is not interactable", Run ("show", "click FreeCash"));
		Assert.Equal (70, PlayerPrefs.GetInt ("Cash"));
	}

	[Fact]
	public void StoreLinksAndShareWithSavedCash () {
		PlayerPrefs.SetInt ("Cash", 40);
		Assert.Contains ("[url] https://play.google.com/store/apps/developer?id=ExampleGames", Run ("click More"));
		Assert.Contains ("[url] https://play.google.com/store/apps/details?id=com.examplegames.winter", Run ("click Rate"));
		Assert.Contains ("My Best Score: 40", Run ("click Share"));
	}

	[Fact]
	public void SoundOffSilencesAndOnRestores () {
		// The buttons show the state: clicking SoundOn mutes and reveals SoundOff, and AudioSource
		// here prints nothing while AudioListener.pause is set.
		Run ("click SoundOn");
		Assert.True (Shown ("SoundOff"));
		Assert.DoesNotContain ("[audio]", Run ("click Play", "click Back", "click SoundOff"));
		Assert.True (Shown ("SoundOn"));
		Assert.Contains ("[audio] reload", Run ("click Play"));
	}

	[Fact]
	public void LevelLoadsWithTipSpinnerAndInterstitial () {
		Run ("click Play");
		Assert.Contains ("[spinner]", Run ("click Level1"));
		Assert.Contains (Label ("Tip"), Part<GeneratingRandomtips> ("LoadingScreen").tips);
		Assert.Contains ("[ad] interstitial", Run ("wait 1"));
		Assert.Contains ("[scene] WSAH", Run ("wait 3"));
		Assert.Equal ("0/3", Label ("Enemies"));
	}

	[Fact]
	public void CrossPromotionOpensTheShownIconsLink () {
		MultipleINCP promotion = Part<MultipleINCP> ("CrossPromo");
		var shown = new System.Collections.Generic.HashSet<Sprite> ();
		for (int i = 0; i < 10; i++) {
			Run ("wait 3");
			shown.Add (promotion.btnIAP.image.overrideSprite);
			Assert.Same (promotion.gameIcons[promotion.gameIndex], promotion.btnIAP.image.overrideSprite);
			Assert.Contains ("[url] " + promotion.gameLinks[promotion.gameIndex], Run ("click CrossPromo"));
		}
		Assert.True (shown.Count > 1);
	}

	[Fact]
	public void KillsAdvanceWavesToTheBoss () {
		EnterLevel ();
		Shoot (2);
		Assert.Equal ("2/3", Label ("Enemies"));
		Shoot (1);
		Assert.Equal ("2", Label ("Wave"));
		Assert.Equal ("0/4", Label ("Enemies"));
		Assert.True (Shown ("NewWaveImage"));
		Assert.Contains ("[audio] wave change", Run ("wait 3"));
		Assert.False (Shown ("NewWaveImage"));
		Shoot (2);
		Part<DamageManager> ("Wave2Enemy3").ApplyDamage (100);
		Part<DamageManager> ("Wave2Enemy4").ApplyDamage (100);
		Run ("show");
		Assert.Equal ("3", Label ("Wave"));
		Shoot (1);
		Assert.Equal ("3", Label ("Wave"));
		Assert.Equal ("1/5", Label ("Enemies"));
		Assert.Contains ("Wave 4 is active", Run (Enumerable.Repeat ("click Shoot", 4).ToArray ()));
		Shoot (10);
		Assert.Equal ("6", Label ("Wave"));
		Assert.Equal ("0/1", Label ("Enemies"));
		Assert.True (Shown ("FinalWaveImage"));
		Shoot (2);
		Assert.Equal ("0/1", Label ("Enemies"));
		Shoot (1);
		Assert.Equal (":)", Label ("Enemies"));
	}

	[Fact]
	public void ShootingAimsKillsCountsHeadshotsAndMisses () {
		EnterLevel ();
		Transform sniper = GameObject.Find ("Sniper").transform;
		Run ("mouse 0 4");
		Assert.Equal (-2.2f, sniper.eulerAngles.x, 3);
		Assert.False (iMove.isRunning);
		Assert.Contains ("Headshot", Run ("click Shoot"));
		Assert.True (iMove.isRunning);
		Assert.Equal (1, Hit_Head.Headshot);
		Assert.Equal (1, DamageManager.deadEnemies);
		Assert.Equal (10, DeadEnemiesCounter.earnedcash);
		Run ("mouse 40 0");
		Assert.Contains ("Missed", Run ("click Shoot"));
		Assert.Equal (1, DamageManager.deadEnemies);
	}

	[Fact]
	public void ZoomTogglesScopeAndSensitivity () {
		EnterLevel ();
		MouseLockMap2 look = Part<MouseLockMap2> ("Sniper");
		Assert.Equal (0.55f, look.sensitivityY);
		Run ("click Zoom");
		Assert.True (Shown ("Scope"));
		Assert.Equal (0.1f, look.sensitivityX);
		Run ("click Shoot");
		Assert.False (Shown ("Scope"));
		Assert.Contains ("Zoom is not interactable", Run ("click Zoom"));
		Run ("wait 0.3");
		Assert.True (Shown ("Scope"));
		Run ("click Zoom");
		Assert.False (Shown ("Scope"));
		Assert.Equal (0.55f, look.sensitivityX);
	}

	[Fact]
	public void DoorOpensOnceAtSevenKills () {
		EnterLevel ();
		Transform left = GameObject.Find ("LeftDoor").transform;
		Shoot (6);
		Assert.Equal (0f, left.eulerAngles.y);
		Shoot (2);
		Assert.Equal (-90f, left.eulerAngles.y);
		Assert.Equal (90f, GameObject.Find ("RightDoor").transform.eulerAngles.y);
	}

	[Fact]
	public void AlertedEnemiesRunFaceAndFire () {
		EnterLevel ();
		Run ("wait 2");
		Transform enemy = GameObject.Find ("Wave1Enemy2").transform;
		Assert.Equal (24f, enemy.position.z);
		Shoot (1);
		Run ("wait 4.5");
		Assert.True (enemy.GetComponent<iMove> ().isFiring);
		Assert.True (enemy.forward.z < -0.99f);
		PlayerHealthManager player = Part<PlayerHealthManager> ("PlayerHealthManager");
		Assert.InRange (player.cur_Health, 85f, 95f);
		Assert.Equal (player.cur_Health / 100f, GameObject.Find ("HealthBar").transform.localScale.x);
	}

	[Fact]
	public void GameOverShowsStatsSavesCashOnceAndFreezes () {
		EnterLevel ();
		PlayerPrefs.SetInt ("Cash", 5);
		Shoot (1);
		Run ("wait 20");
		Assert.True (Shown ("GameOver"));
		Assert.False (Shown ("HUD"));
		Assert.Equal ("1", Label ("Kills"));
		Assert.Equal ("0", Label ("Headshots"));
		Assert.Equal (" 10", Label ("EarnedCash"));
		Assert.Equal (15, PlayerPrefs.GetInt ("Cash"));
		Assert.Equal (0f, Time.timeScale);
		Run ("wait 1");
		Assert.Equal (15, PlayerPrefs.GetInt ("Cash"));
		Assert.Contains ("[scene] WSAH", Run ("click GameOverRetry", "wait 2"));
		Assert.True (Shown ("HUD"));
	}

	[Fact]
	public void BuyHealthNeedsCashAndVideoAndRefills () {
		EnterLevel ();
		Shoot (9);
		Assert.Contains ("BuyHealth is not interactable", Run ("click BuyHealth"));
		Shoot (1);
		Run ("wait 5");
		PlayerHealthManager player = Part<PlayerHealthManager> ("PlayerHealthManager");
		Assert.True (player.cur_Health < 100f);
		Run ("click BuyHealth");
		Assert.True (Shown ("AdConfirmation"));
		Assert.Equal (0f, Time.timeScale);
		Run ("click Cancel");
		Assert.True (Shown ("HUD"));
		Assert.Contains ("[ad] rewarded video", Run ("click BuyHealth", "click Watch"));
		Assert.Equal (100f, player.cur_Health);
		Assert.Equal (1f, GameObject.Find ("HealthBar").transform.localScale.x);
		Assert.Equal (0, DeadEnemiesCounter.earnedcash);
		Assert.Equal ("Health Refilled ", Label ("Info"));
		DeadEnemiesCounter.earnedcash = 100;
		GoogleAdsManager.Instance.rewardBasedVideo.loaded = false;
		Assert.Contains ("BuyHealth [button, not interactable]", Run ("show"));
	}

	[Fact]
	public void PauseFreezesAndResumeHomeRetryContinue () {
		EnterLevel ();
		Shoot (1);
		PlayerPrefs.SetInt ("Cash", 30);
		Transform enemy = GameObject.Find ("Wave1Enemy2").transform;
		Assert.Contains ("[ad] interstitial", Run ("click Pause"));
		Assert.Equal ("10", Label ("RunCash"));
		Assert.Equal ("30", Label ("SavedCash"));
		float z = enemy.position.z;
		Run ("wait 1");
		Assert.Equal (z, enemy.position.z);
		Run ("click Resume", "wait 5");
		Assert.True (enemy.GetComponent<iMove> ().isFiring);
		Run ("key Escape");
		Assert.True (Shown ("PausePanel"));
		Assert.Contains ("[scene] WSAH", Run ("click Retry", "wait 2"));
		enemy = GameObject.Find ("Wave1Enemy2").transform;
		Run ("click Shoot", "wait 1");
		Assert.True (enemy.position.z < 24f);
		Run ("click Pause");
		Assert.Contains ("[scene] MainMenu", Run ("click Home", "wait 2"));
	}

	[Fact]
	public void WinShowsStatsSavesCashAndGoesHome () {
		EnterLevel ();
		PlayerPrefs.SetInt ("Cash", 5);
		Shoot (25);
		Assert.True (Shown ("YouWin"));
		Assert.Equal ("23", Label ("WinKills"));
		Assert.Equal (" 230", Label ("WinEarnedCash"));
		Run ("wait 1");
		Assert.Equal (235, PlayerPrefs.GetInt ("Cash"));
		Assert.Contains ("[scene] MainMenu", Run ("click WinHome", "wait 2"));
	}

	[Fact]
	public void TestingRetryReloadsTheLevel () {
		EnterLevel ();
		Shoot (25);
		Assert.Contains ("[scene] WSAH", Run ("click WinRetry"));
		Assert.Equal ("0/3", Label ("Enemies"));
		Assert.Equal (0, DamageManager.deadEnemies);
	}
}

public class RuleTests {

	[Fact]
	public void EnemyLosesHealthAndDiesOnce () {
		DamageManager.deadEnemies = 0;
		DeadEnemiesCounter.earnedcash = 0;
		DamageManager enemy = new GameObject ("Enemy").AddComponent<DamageManager> ();
		// 100 HP: 60 leaves 40, the second 60 reaches -20 and counts one kill and 10 cash, and the
		// third is ignored because HP is already at or below zero.
		enemy.ApplyDamage (60);
		Assert.Equal (0, DamageManager.deadEnemies);
		Assert.True (enemy.gameObject.activeSelf);
		enemy.ApplyDamage (60);
		enemy.ApplyDamage (60);
		Assert.Equal (1, DamageManager.deadEnemies);
		Assert.Equal (10, DeadEnemiesCounter.earnedcash);
		Assert.False (enemy.gameObject.activeSelf);
	}
}
