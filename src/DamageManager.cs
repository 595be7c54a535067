using UnityEngine;

/// <summary>
/// Health of one predator; a shot sends ApplyDamage, and at 0 HP the kill is counted and the predator
/// removed.
/// </summary>
public class DamageManager : MonoBehaviour {

	public static int kills;
	public int HP = 100;

	public void ApplyDamage(int damage)
	{
		HP -= damage;
		if (HP <= 0) {
			kills++;
			Destroy(gameObject);
		}
	}
}
