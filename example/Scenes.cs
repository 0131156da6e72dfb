// Stand-in for the scene files: the objects, components, field values and button wiring of
// "MainMenu" and "WSAH". Sprites and clips are blank placeholders with a name.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects in code; Host and the tests reach them by name through
/// GameObject.Find, which returns the first active match, so names must stay distinct among active
/// objects.
/// </summary>
public static class Scenes {

	static readonly string[] tips = {
		"Aim for the head: a headshot kills at once.",
		"Zoom in for finer aim.",
		"Every kill pays cash; 100 cash buys a health refill.",
	};

	/// <summary>
	/// These names must equal the strings given to SceneManager.LoadScene, since Engine.Frame looks
	/// the pending name up and throws KeyNotFoundException when it is missing.
	/// </summary>
	public static void Register () {
		Engine.Register ("MainMenu", MainMenu);
		Engine.Register ("WSAH", WSAH);
	}

	static void MainMenu () {
		GameObject root = Obj ("MainMenu");
		root.AddComponent<AudioSource> ();
		StartMainMenu menu = root.AddComponent<StartMainMenu> ();
		menu.Shootsound = new AudioClip ("shoot");
		menu.Reloadsound = new AudioClip ("reload");
		// The panel is stored on the menu and is also the parent of its buttons, so hiding it
		// hides them all.
		GameObject panel = menu.MainMenuDialogue = Obj ("MainMenuPanel");
		menu.score = Label ("Cash", panel);
		Btn ("Play", panel, menu.clickPlay);
		Btn ("More", panel, menu.clickMore);
		Btn ("Rate", panel, menu.clickRate);
		Btn ("Share", panel, menu.clickShare);
		Btn ("Exit", panel, menu.clickExit);
		menu.freeCashBtn = Btn ("FreeCash", panel, menu.clickFreeCash);
		// The sound buttons are stored as objects for showing and hiding, and SoundOff starts
		// hidden so only SoundOn appears at first.
		menu.soundOnBtn = Btn ("SoundOn", panel, menu.OnSoundOn).gameObject;
		menu.soundOffBtn = Btn ("SoundOff", panel, menu.OnSoundOff).gameObject;
		menu.soundOffBtn.SetActive (false);
		GameObject promotion = Obj ("CrossPromo", panel);
		MultipleINCP incp = promotion.AddComponent<MultipleINCP> ();
		// This overload makes CrossPromo itself the button, so clicking CrossPromo calls
		// InAppPromotion; icons and links are read at one shared index, so both arrays need the
		// same length and order.
		incp.btnIAP = Btn (promotion, incp.InAppPromotion);
		incp.gameIcons = new[] { new Sprite ("icon1"), new Sprite ("icon2"), new Sprite ("icon3") };
		incp.gameLinks = new[] { StoreLink ("sniper.desert"), StoreLink ("sniper.city"), StoreLink ("commando.jungle") };
		menu.exitDialogue = Obj ("ExitDialog");
		Btn ("Yes", menu.exitDialogue, menu.clickYes);
		Btn ("No", menu.exitDialogue, menu.clickNo);
		menu.LevelSelection = Obj ("LevelSelection");
		Btn ("Level1", menu.LevelSelection, menu.clickLevel);
		Btn ("Back", menu.LevelSelection, menu.clickBack);
		menu.LoadingScreen = LoadingScreen ();
	}

	/// <summary>
	/// The handle sits on the Sniper object at the origin with zero angles, so a shot starts there
	/// and, until the mouse turns it, follows +z along the enemies' line.
	/// </summary>
	static void WSAH () {
		GameObject sniper = Obj ("Sniper");
		sniper.AddComponent<MouseLockMap2> ();
		Gun gun = sniper.AddComponent<Gun> ();
		GunHanddle handle = sniper.AddComponent<GunHanddle> ();
		handle.CurrentGun = gun;

		GameObject hud = Obj ("HUD");
		PlayerHealthManager health = Obj ("PlayerHealthManager").AddComponent<PlayerHealthManager> ();
		// The HUD serves as both the health manager's and the mission menu's dialogue, so both
		// hold the same object.
		health.MissionDialogue = hud;
		health.HealthBar = Obj ("HealthBar", hud);
		health.gunzooming = gun;
		health.gun = handle;
		health.zoomButton = Btn ("Zoom", hud, health.clickZoomButton);
		Btn ("Shoot", hud, health.clickshootbutton);
		health.buyEnabledButton = Btn ("BuyHealth", hud, health.clickBuyHealth);
		health.Info = Label ("Info", hud);
		health.scope = Obj ("Scope");
		health.scope.SetActive (false);
		health.LoadingScreen = LoadingScreen ();
		GameObject over = health.GameOverDialogue = Obj ("GameOver");
		health.EKText = Label ("Kills", over);
		health.HeadshotText = Label ("Headshots", over);
		health.EarnedCashText = Label ("EarnedCash", over);
		Btn ("GameOverRetry", over, health.clickRetryGameOver);
		Btn ("GameOverHome", over, health.clickHomeGameOver);
		GameObject confirm = health.AdConfirmationdialogue = Obj ("AdConfirmation");
		Btn ("Watch", confirm, health.clickWatchVideo);
		Btn ("Cancel", confirm, health.clickCancel);
		GameObject win = health.YouWinDialogue = Obj ("YouWin");
		health.WinEKText = Label ("WinKills", win);
		health.WinHeadshotText = Label ("WinHeadshots", win);
		health.WinEarnedCashText = Label ("WinEarnedCash", win);
		Btn ("WinHome", win, health.clickHomeGameOver);
		GameObject retry = Obj ("WinRetry", win);
		Btn (retry, retry.AddComponent<testingRetry> ().onRetry);

		MissionMenu mission = Obj ("MissionMenu").AddComponent<MissionMenu> ();
		mission.MissionMenuDialogue = hud;
		mission.LoadingScreen = health.LoadingScreen;
		mission.gunzooming = gun;
		Btn ("Pause", hud, mission.clickPause);
		GameObject pause = mission.PauseMenuDialogue = Obj ("PausePanel");
		pause.SetActive (false);
		mission.current = Label ("RunCash", pause);
		mission.total = Label ("SavedCash", pause);
		Btn ("Resume", pause, mission.clickResumeInPauseMenu);
		Btn ("Home", pause, mission.clickHomeInPauseMenu);
		Btn ("Retry", pause, mission.clickRetryInPauseMenu);

		Obj ("Zooming").AddComponent<Zooming> ().gunZooming = gun;
		OpeningDoor door = Obj ("OpeningDoor").AddComponent<OpeningDoor> ();
		door.leftDoor = Obj ("LeftDoor").transform;
		door.rightDoor = Obj ("RightDoor").transform;

		GameObject manager = Obj ("WaveSequenceManager");
		manager.AddComponent<AudioSource> ();
		manager.AddComponent<DeadEnemiesCounter> ();
		GameStart game = manager.AddComponent<GameStart> ();
		game.radio = new AudioClip ("radio");
		game.waveChanger = new AudioClip ("wave change");
		// A null parent leaves these labels at the top level, so hiding a dialog does not hide
		// them.
		game.wavenumber = Label ("Wave", null);
		game.enemyNumber = Label ("Enemies", null);
		game.newWaveImage = Obj ("NewWaveImage");
		game.finalWaveImage = Obj ("FinalWaveImage");
		// Sizes 3, 4, 5, 5 and 5 at 100 HP plus one 300 HP boss: with a body shot's 100 damage
		// that is 22 one-shot kills and three shots for the boss, 25 shots and 23 kills.
		game.Wave1 = Wave ("Wave1", 3, 100, sniper, health);
		game.Wave2 = Wave ("Wave2", 4, 100, sniper, health);
		game.Wave3 = Wave ("Wave3", 5, 100, sniper, health);
		game.Wave4 = Wave ("Wave4", 5, 100, sniper, health);
		game.Wave5 = Wave ("Wave5", 5, 100, sniper, health);
		game.Boss = Wave ("Boss", 1, 300, sniper, health);
	}

	/// <summary>
	/// Enemies stand in a line straight ahead of the sniper and run toward it.
	/// </summary>
	static GameObject Wave (string name, int count, int hp, GameObject sniper, PlayerHealthManager player) {
		GameObject wave = Obj (name);
		for (int i = 0; i < count; i++) {
			GameObject enemy = Obj (name + "Enemy" + (i + 1), wave);
			// Enemy i stands at z = 20 + 4i and runs to z = 6 + 2i: Wave1Enemy2 starts at 24 and
			// stops at 8, two units past the first one's stop at 6.
			enemy.transform.position = new Vector3 (0f, 0f, 20f + 4f * i);
			enemy.AddComponent<SphereCollider> ();
			enemy.AddComponent<DamageManager> ().HP = hp;
			iMove move = enemy.AddComponent<iMove> ();
			move.destination = new Vector3 (0f, 0f, 6f + 2f * i);
			move.player = player;
			enemy.AddComponent<LookingAt> ().target = sniper.transform;
			// The head is a child, so it moves with the enemy, and Hit_Head reads transform.parent
			// to find the enemy's DamageManager.
			GameObject head = Obj ("Head", enemy);
			head.transform.position = enemy.transform.position + new Vector3 (0f, 0.8f, 0f);
			// Its 0.25 sphere sits 0.8 above the body's 0.5 sphere, leaving a 0.05 gap: a level
			// ray strikes the body, a slightly raised one the head.
			head.AddComponent<SphereCollider> ().radius = 0.25f;
			head.AddComponent<Hit_Head> ();
		}
		return wave;
	}

	/// <summary>
	/// Created inactive; the tip label is its child, so it shows only with the screen.
	/// </summary>
	static GameObject LoadingScreen () {
		GameObject screen = Obj ("LoadingScreen");
		screen.SetActive (false);
		GeneratingRandomtips random = screen.AddComponent<GeneratingRandomtips> ();
		random.tips = tips;
		random.info = Label ("Tip", screen);
		return screen;
	}

	static string StoreLink (string game) {
		return "https://play.google.com/store/apps/details?id=com.examplegames." + game;
	}

	/// <summary>
	/// The GameObject constructor adds the object to Engine.objects, so creating it places it in
	/// the current scene; no parent leaves it at the top level.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null) {
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.SetParent (parent.transform);
		return g;
	}

	static Text Label (string name, GameObject parent) {
		return Obj (name, parent).AddComponent<Text> ();
	}

	static Button Btn (string name, GameObject parent, UnityAction click) {
		return Btn (Obj (name, parent), click);
	}

	/// <summary>
	/// The Image goes on before the Button, since Button.image reads that component, as the
	/// cross-promotion test does through btnIAP.
	/// </summary>
	static Button Btn (GameObject g, UnityAction click) {
		g.AddComponent<Image> ();
		Button button = g.AddComponent<Button> ();
		button.onClick.AddListener (click);
		return button;
	}
}
