using UnityEngine;

/// <summary>
/// Enabled by a wave: runs at the player and, once within attackDistance, tells the GameManager that the
/// player was caught.
/// </summary>
public class AttackScript : MonoBehaviour {

	public float speed = 10;
	public float attackDistance = 3;
	bool attacked;

	void Update () {
		if (attacked) return;
		Transform player = GameObject.FindWithTag("Player").transform;
		transform.position = Vector3.MoveTowards(transform.position, player.position, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, player.position) <= attackDistance) {
			attacked = true;
			GameObject.Find("GameManager").SendMessage("gameovercal");
		}
	}
}
