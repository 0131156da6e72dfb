/*
 * Once the shared alert flag is set and no pause holds, runs the enemy to its destination, then
 * calls decreaseHealth every fireRate seconds.
 */
using UnityEngine;

public class iMove : MonoBehaviour {

	public static bool isRunning;
	public static bool pause;
	public bool isFiring;
	public Vector3 destination;
	public float speed = 5f;
	public float fireRate = 1f;
	public PlayerHealthManager player;
	float fireTimer;

	// Update is called once per frame
	void Update () {
		if (!isRunning || pause)
			return;
		if (!isFiring) {
			transform.LookAt (destination);
			transform.position = Vector3.MoveTowards (transform.position, destination, speed * Time.deltaTime);
			// Exact zero is reached because MoveTowards returns the target itself when within one
			// step.
			isFiring = (transform.position - destination).magnitude == 0f;
			return;
		}
		fireTimer += Time.deltaTime;
		if (fireTimer >= fireRate) {
			fireTimer -= fireRate;
			player.decreaseHealth ();
		}
	}
}
