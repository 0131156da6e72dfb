/*
 * Each frame sets both mouse sensitivities on the object named Sniper to 0.1 while
 * gunZooming.Zooming is true and 0.55 otherwise; Start applies 0.55 before the first frame.
 */
using UnityEngine;

public class Zooming : MonoBehaviour {



	public Gun gunZooming;
	// Use this for initialization
	void Start () {
		GameObject.Find ("Sniper").GetComponent<MouseLockMap2> ().sensitivityX = 0.55f;
		GameObject.Find ("Sniper").GetComponent<MouseLockMap2> ().sensitivityY = 0.55f;
	}
	
	// Update is called once per frame
	void Update () {

		if (gunZooming.Zooming) {
			GameObject.Find ("Sniper").GetComponent<MouseLockMap2> ().sensitivityX = 0.1f;
			GameObject.Find ("Sniper").GetComponent<MouseLockMap2> ().sensitivityY = 0.1f;
		} else {
			GameObject.Find ("Sniper").GetComponent<MouseLockMap2> ().sensitivityX = 0.55f;
			GameObject.Find ("Sniper").GetComponent<MouseLockMap2> ().sensitivityY = 0.55f;
		}
			
	}
}
