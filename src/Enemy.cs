using UnityEngine;

/// <summary>
/// A predator's calm state, until a wave hands it to AttackScript.
/// </summary>
public class Enemy : MonoBehaviour {

	public static bool NotAtack;
}
