/*
 * Drives a mission's wave sequence from the shared kill total DamageManager.deadEnemies. Start
 * resets that total and shows only wave 1 and its counter. Update then calls checkWave every
 * frame, which maps each total to a counter text. At totals 3, 7, 12, 17 and 22 it also swaps the
 * active wave object for the next one and starts a banner coroutine. Waves hold 3, 4, 5, 5 and 5
 * enemies, then a single boss, so the sequence ends at a total of 23. OpeningDoor reads isopen
 * from this component together with the same total.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameStart : MonoBehaviour {

    public GameObject Wave1;
    public GameObject Wave2;
    public GameObject Wave3;
    public GameObject Wave4;
	public GameObject Wave5;
	public GameObject Boss;
	public Text wavenumber;
	public Text enemyNumber;
	public bool isopen;
	public bool islifted;
	public AudioClip radio;
	public AudioClip waveChanger;
	public bool WaveChangeMusic;

	public GameObject newWaveImage;
	public GameObject finalWaveImage;

	void Start(){
		// The total is static, so it survives a scene reload; without this reset a retried mission
		// would start at the previous run's count and skip waves.
		DamageManager.deadEnemies = 0;
		gameObject.GetComponent<AudioSource> ().PlayOneShot (radio);

		//setting the move variable to false so the enemy does not start to move
		iMove.isRunning = false;

		//only the first wave will get activated at the start of the game. other waves will get activated as the user complete current wave
		Wave1.SetActive (true);
		Wave2.SetActive (false);
		Wave3.SetActive (false);
		Wave4.SetActive (false);
		Wave5.SetActive (false);
		Boss.SetActive (false);
		//setting music boolean false;
		WaveChangeMusic = false;
		newWaveImage.SetActive (false);
		finalWaveImage.SetActive (false);
		Debug.Log ("Wave 1 is currently Active");
		wavenumber.text = "1";
		enemyNumber.text = "0/3";
	}
	/// <summary>
	/// Runs every frame, so each branch must be harmless to repeat while the total stays the same;
	/// only the wave-change branches have side effects, and the wave they start guards them.
	/// </summary>
	private void checkWave(){
		// Counters show kills in the current wave over its size, found by subtracting the wave's
		// starting total; for example, a total of 8 is 8 - 7 = 1 into wave 3, shown as 1/5.
		if (DamageManager.deadEnemies == 1) {
			enemyNumber.text = "1/3";
		} else if (DamageManager.deadEnemies == 2) {
			enemyNumber.text = "2/3";
		} else if (DamageManager.deadEnemies == 3 && !Wave2.activeSelf) {
			// Each transition clears iMove.isRunning as Start does, then hides the finished wave
			// before showing the next one.
			iMove.isRunning = false;
			Wave1.SetActive (false);
			Wave2.SetActive (true);
			wavenumber.text = "2";
			enemyNumber.text = "0/4";
			StartCoroutine(waveChangerSound());
			WaveChangeMusic = true;

		} else if (DamageManager.deadEnemies == 4) {
			enemyNumber.text = "1/4";
		} else if (DamageManager.deadEnemies == 5) {
			enemyNumber.text = "2/4";
		} else if (DamageManager.deadEnemies == 6) {
			enemyNumber.text = "3/4";
			// Cleared one kill before the next threshold; a total that jumps past 6 skips this.
			WaveChangeMusic = false;
		} else if (DamageManager.deadEnemies == 7 && !Wave3.activeSelf) {
			iMove.isRunning = false;
			Wave2.SetActive (false);
			Wave3.SetActive (true);
			wavenumber.text = "3";
			enemyNumber.text = "0/5";
			Debug.Log ("Wave 3 is active ");
			StartCoroutine(waveChangerSound());
			WaveChangeMusic = true;


		} else if(DamageManager.deadEnemies == 8){
			enemyNumber.text = "1/5";
		}else if (DamageManager.deadEnemies == 9) {
			enemyNumber.text = "2/5";
		} else if (DamageManager.deadEnemies == 10) {
			enemyNumber.text = "3/5";
		} else if (DamageManager.deadEnemies == 11) {
			enemyNumber.text = "4/5";
			WaveChangeMusic = false;
		}else if (DamageManager.deadEnemies == 12 && !Wave4.activeSelf) {
			iMove.isRunning = false;
			Wave3.SetActive (false);
			Wave4.SetActive (true);
			wavenumber.text = "4";
			enemyNumber.text = "0/5";
			Debug.Log ("Wave 4 is active");
			StartCoroutine(waveChangerSound());
			WaveChangeMusic = true;


		} else if (DamageManager.deadEnemies == 13) {
			enemyNumber.text = "1/5";
		} else if (DamageManager.deadEnemies == 14) {
			enemyNumber.text = "2/5";
		} else if (DamageManager.deadEnemies == 15) {
			enemyNumber.text = "3/5";
		} else if (DamageManager.deadEnemies == 16) {
			enemyNumber.text = "4/5";
			WaveChangeMusic = false;
		} else if (DamageManager.deadEnemies == 17 && !Wave5.activeSelf) {
			iMove.isRunning = false;
			Wave4.SetActive (false);
			Wave5.SetActive (true);
			wavenumber.text = "5";
			enemyNumber.text = "0/5";
			Debug.Log ("Wave 5 is active");
			StartCoroutine(waveChangerSound());
			WaveChangeMusic = true;

		} else if (DamageManager.deadEnemies == 18) {
			enemyNumber.text = "1/5";
		} else if (DamageManager.deadEnemies == 19) {
			enemyNumber.text = "2/5";
		} else if (DamageManager.deadEnemies == 20) {
			enemyNumber.text = "3/5";
		} else if (DamageManager.deadEnemies == 21) {
			enemyNumber.text = "4/5";
			WaveChangeMusic = false;
		} else if (DamageManager.deadEnemies == 22 && !Boss.activeSelf) {
			iMove.isRunning = false;
			Wave5.SetActive (false);
			Boss.SetActive (true);
			wavenumber.text = "6";
			enemyNumber.text = "0/1";
			Debug.Log ("Boss is active");
			StartCoroutine(bossChangerSound());
			WaveChangeMusic = true;
		}

		// Kept outside the else-if chain; a total of 23, the boss kill, replaces the counter with
		// the closing text.
		if(DamageManager.deadEnemies == 23)
			enemyNumber.text = ":)";
	}
	void Update(){
		checkWave ();
	}
	/// <summary>
	/// Shows the new-wave banner for 3 seconds of scaled time, then plays the wave-change clip and
	/// hides the banner; a time scale of 0 holds it at the wait.
	/// </summary>
	IEnumerator waveChangerSound(){
		newWaveImage.SetActive (true);
		yield return new WaitForSeconds(3);
		gameObject.GetComponent<AudioSource> ().PlayOneShot (waveChanger);
		newWaveImage.SetActive (false);
	}
	/// <summary>
	/// Same timing as waveChangerSound but with the final-wave banner, and it plays the same
	/// waveChanger clip.
	/// </summary>
	IEnumerator bossChangerSound(){
		finalWaveImage.SetActive (true);
		yield return new WaitForSeconds(3);
		gameObject.GetComponent<AudioSource> ().PlayOneShot (waveChanger);
		finalWaveImage.SetActive (false);
	}
}
