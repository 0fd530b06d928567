using UnityEngine;

/// <summary>
/// The player's tank: takes the angle and power from the HUD on its turn and fires the chosen
/// weapon along its barrel (transform.right).
/// </summary>
public class PlayerTankScript : MonoBehaviour {

	public static bool playerTurn;
	public static bool enemyTurn;
	/// <summary>
	/// Shots fired this match; GameOver ends the match at 16.
	/// </summary>
	public static int VolleyCount;

	/// <summary>
	/// The eight shell prefabs in WeaponText's order.
	/// </summary>
	public Transform[] Weapons;
	public float PowerMultiplier;
	public float Power_Value;

	// Each match starts on the player's turn with nothing in flight and no weapon chosen.
	void Start () {
		playerTurn = true;
		enemyTurn = false;
		VolleyCount = 0;
		BulletCollision.waitForFire = false;
		SwitchTurn.spawnBulletCount = 0;
		WeaponArragment.bulletIndex = -1;
		WeaponArragment.SelectWeaponFlag = false;
		PowerText.Power = (int)Power_Value;
	}

	void Update () {
		if (playerTurn) {
			if (MeterNeddle.executeScript) {
				transform.eulerAngles = new Vector3 (0, 0, AngleText.Angle);
			}
			if (PowerSlider.executeScript) {
				Power_Value = PowerText.Power;
			}
			if (HUDControl.Fire && !BulletCollision.waitForFire) {
				HUDControl.Fire = false;
				WeaponArragment.weaponUsedFlag [WeaponArragment.bulletIndex] = true;
				FireWeapon (transform, Weapons [WeaponArragment.bulletIndex], PowerMultiplier * Power_Value);
			}
		}
	}

	/// <summary>
	/// Fires a shell of the weapon in WeaponArragment.bulletIndex from 20 units along the barrel,
	/// where PathTrajectry's arc starts;
	/// the enemy fires through here too.
	/// </summary>
	public static void FireWeapon (Transform canon, Transform bullet, float speed) {
		Transform clone = Instantiate (bullet, canon.position + canon.right * 20f, Quaternion.identity) as Transform;
		clone.rigidbody2D.velocity = canon.right * speed;
		SwitchTurn.spawnBulletCount++;
		BulletCollision.waitForFire = true;
		GameObject.Find ("AudioData").GetComponent<AudioData> ().shootSound (WeaponArragment.bulletIndex);
		// Each burst and chain starts afresh.
		TommyGun.bombCount = 0;
		BombChainReaction.bombCount = 0;
	}
}
