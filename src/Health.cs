/*
 * Eases a bar's x scale toward its static health divided by 100: PlayerHealth if the object is
 * named HealthPlayer, otherwise EnemyHealth. Negative health is reset to 0, and each instance's
 * Start resets both values to 100.
 */
using UnityEngine;

public class Health : MonoBehaviour {

	public static float PlayerHealth = 100;
	public static float EnemyHealth = 100;

	void Start () {
		PlayerHealth = 100;
		EnemyHealth = 100;
	}

	void Update () {
		if (gameObject.name.Equals ("HealthPlayer")) {
			if (PlayerHealth >= 0) {
				// With a Lerp factor of .1, at 50 health the scale closes 10% of its gap to 0.5
				// each frame.
				transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (PlayerHealth / 100, transform.localScale.y, transform.localScale.z), .1f);
			} else {
				PlayerHealth = 0;
			}
		} else {
			if (EnemyHealth >= 0) {
				transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (EnemyHealth / 100, transform.localScale.y, transform.localScale.z), .1f);
			} else {
				EnemyHealth = 0;
			}
		}
	}
}
