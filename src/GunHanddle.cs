/*
 * Fires the sniper's shot: a ray from its transform along its facing kills a struck head outright
 * or deals damage to a struck body, and every shot sets enemies running.
 */
using UnityEngine;

public class GunHanddle : MonoBehaviour {

	public Gun CurrentGun;
	public int damage = 100;

	public void ZoomToggle () {
		CurrentGun.Zooming = !CurrentGun.Zooming;
	}

	public void Shoot () {
		//the shot alerts the enemies
		iMove.isRunning = true;
		RaycastHit hit;
		if (!Physics.Raycast (transform.position, transform.forward, out hit)) {
			Debug.Log ("Missed");
			return;
		}
		Hit_Head head = hit.collider.GetComponent<Hit_Head> ();
		if (head != null) {
			Debug.Log ("Headshot");
			head.Hit ();
		} else {
			Debug.Log ("Hit");
			hit.collider.GetComponent<DamageManager> ().ApplyDamage (damage);
		}
	}
}
