/*
 * Takes damage; the hit that drops HP to zero counts one kill, adds its cash and hides the enemy.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {

	public static int deadEnemies;
	public int HP = 100;
	public int cash = 10;

	public void ApplyDamage (int damage) {
		if (HP <= 0)
			return;
		HP -= damage;
		if (HP <= 0) {
			deadEnemies++;
			DeadEnemiesCounter.earnedcash += cash;
			gameObject.SetActive (false);
		}
	}
}
