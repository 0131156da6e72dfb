/*
 * Counts a headshot and deals the parent enemy's remaining HP, killing it.
 */
using UnityEngine;

public class Hit_Head : MonoBehaviour {

	public static int Headshot;

	public void Hit () {
		Headshot++;
		DamageManager enemy = transform.parent.GetComponent<DamageManager> ();
		enemy.ApplyDamage (enemy.HP);
	}
}
