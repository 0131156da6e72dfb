using UnityEngine;

public class DeadEnemiesCounter : MonoBehaviour {

	public static int earnedcash;

	// Use this for initialization
	void Start () {
		earnedcash = 0;
	}
}
