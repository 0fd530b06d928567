using UnityEngine;

/// <summary>
/// Passes the turn once every round of the shot is gone.
/// </summary>
public class SwitchTurn : MonoBehaviour {

	/// <summary>
	/// Rounds of the current shot still in the scene.
	/// </summary>
	public static int spawnBulletCount;

	void Update () {
		if (BulletCollision.waitForFire && spawnBulletCount <= 0 && !GameOver.gameOver) {
			PlayerTankScript.playerTurn = !PlayerTankScript.playerTurn;
			PlayerTankScript.enemyTurn = !PlayerTankScript.enemyTurn;
			PlayerTankScript.VolleyCount++;
			BulletCollision.waitForFire = false;
			WeaponArragment.bulletIndex = -1;
			WeaponArragment.SelectWeaponFlag = false;
		}
	}
}
