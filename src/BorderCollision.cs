/*
 * Removes bullets that touch the border, whether by collision or by trigger, through their
 * BulletCollision.DestroyBullet. Smoke is destroyed directly, and only on collision, after
 * SwitchTurn.spawnBulletCount is lowered by one.
 */
using UnityEngine;

public class BorderCollision : MonoBehaviour {

	void OnCollisionEnter2D(Collision2D collider){
		if (collider.gameObject.tag == "Bullet") {
			collider.gameObject.GetComponent<BulletCollision> ().DestroyBullet ();
		} else if (collider.gameObject.tag == "Smoke") {
			SwitchTurn.spawnBulletCount--;
			Destroy (collider.gameObject);
		}
	}

	void OnTriggerEnter2D(Collider2D collider){
		if (collider.gameObject.tag == "Bullet") {
			collider.gameObject.GetComponent<BulletCollision> ().DestroyBullet ();
		} 
	}

}
