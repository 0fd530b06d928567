using UnityEngine;

/// <summary>
/// The computer's tank, on the right, shooting left. On its turn it works the same HUD as the
/// player: it aims at the player's tank, sets the angle, then the power, then fires a weapon it
/// has not fired yet.
/// </summary>
public class EnemyTankScript : MonoBehaviour {

	/// <summary>
	/// True while there is nothing to adjust; HUDControl clears them once a slider is open.
	/// </summary>
	public static bool AngleAdjusted = true;
	public static bool PowerAdjusted = true;

	public Transform[] Weapons;
	public float PowerMultiplier;
	public float Power_Value;

	public HUDControl AngleButton;
	public HUDControl PowerButton;
	public MeterNeddle Needle;
	public PowerSlider Slider;
	public RightClickAngle AngleClose;
	public RightClickPower PowerClose;

	bool[] weaponFired = new bool[8];
	bool turnStarted;
	bool setAngle;
	bool setPower;
	float Angle;
	float Power;
	/// <summary>
	/// The g of PathTrajectry's arc.
	/// </summary>
	float g = 150;

	void Update () {
		if (!PlayerTankScript.enemyTurn) {
			turnStarted = false;
		}
		if (PlayerTankScript.enemyTurn && !BulletCollision.waitForFire && !GameOver.gameOver && !turnStarted) {
			turnStarted = true;
			Aim ();
			AngleAdjusted = true;
			PowerAdjusted = true;
			setAngle = true;
			AngleButton.MouseDown_Angle ();
		}
		if (setAngle && !AngleAdjusted) {
			setAngle = false;
			Needle.transform.eulerAngles = new Vector3 (0, 0, Angle);
			transform.eulerAngles = new Vector3 (0, 180, Angle);
			AngleAdjusted = true;
			AngleClose.MouseUp_Enemy ();
			Invoke ("PressPower", 1);
		}
		if (setPower && !PowerAdjusted) {
			setPower = false;
			Slider.ScrollerAI (Power);
			Power_Value = Power;
			PowerAdjusted = true;
			PowerClose.MouseUp_Enemy ();
			Invoke ("Fire", 1);
		}
	}

	/// <summary>
	/// Picks an angle and the power that carries a shell from the barrel to the player's tank on
	/// the arc y = x tan(a) - g x² / (2 v² cos²(a)), then spoils the power a little.
	/// </summary>
	void Aim () {
		Vector3 target = GameObject.FindGameObjectWithTag ("Player").transform.position;
		Angle = Random.Range (35, 60);
		float theta = Angle * Mathf.Deg2Rad;
		Vector3 muzzle = transform.position + new Vector3 (-Mathf.Cos (theta), Mathf.Sin (theta), 0) * 20f;
		float x = muzzle.x - target.x;
		float y = target.y - muzzle.y;
		float lift = Mathf.Max (x * Mathf.Tan (theta) - y, 1f);
		float speed = Mathf.Sqrt (g * x * x / (2 * Mathf.Cos (theta) * Mathf.Cos (theta) * lift));
		Power = Mathf.Clamp (Mathf.Round (speed / PowerMultiplier * Random.Range (0.9f, 1.1f)), 1, 100);
	}

	void PressPower () {
		setPower = true;
		PowerButton.MouseDown_Power ();
	}

	void Fire () {
		int index = Random.Range (0, weaponFired.Length);
		while (weaponFired [index]) {
			index = (index + 1) % weaponFired.Length;
		}
		weaponFired [index] = true;
		WeaponArragment.bulletIndex = index;
		PlayerTankScript.FireWeapon (transform, Weapons [index], PowerMultiplier * Power_Value);
	}
}
