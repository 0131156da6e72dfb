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
		DamageManager enemy = hit.collider.GetComponent<DamageManager> ();
		if (head != null) {
			Debug.Log ("Headshot");
			head.Hit ();
		} else if (enemy != null) {
			Debug.Log ("Hit");
			enemy.ApplyDamage (damage);
		}
	}
}
