/*
 * Places a weapon icon on a circle of radius 10 in the x–z plane around (0, 53.2), turns it by the
 * drag speed that WeaponCentre reports, and lets a tap select it. Theta is kept in degrees between
 * frames but compared in radians against bounds set in Start, from its start angle minus 40 to
 * plus 270 degrees; past a bound it eases back 10% a frame. A tap counts only when the icon moved
 * less than half a degree between press and release, its weapon is unused and no weapon is
 * selected yet.
 */
using UnityEngine;

public class WeaponArragment : MonoBehaviour {

	Vector3 MousePos, prevPos;
	Vector3 currentPos_Scroller;
	float radius = 10;
	float delta_Y;
	public float Theta;
	GameObject CameraScroll;
	public int Index;
	public static int bulletIndex;

	public static bool[] weaponUsedFlag = new bool[8];
	public static bool SelectWeaponFlag = false;

	float BoundTheta_Up;
	float BoundTheta_Down;
	float prevTheta;
	float mouseDownTheta, mouseUpTheta;

	void Start(){
		weaponUsedFlag [0] = weaponUsedFlag [1] = weaponUsedFlag [2] = weaponUsedFlag [3] = weaponUsedFlag [4] = weaponUsedFlag [5] = 
			weaponUsedFlag [6] = weaponUsedFlag [7] = false;
		CameraScroll = GameObject.Find ("Camera_Scroll");
		prevTheta = Theta;
		BoundTheta_Up = Theta + 270;
		BoundTheta_Down = Theta - 40;
		BoundTheta_Up *= Mathf.Deg2Rad;
		BoundTheta_Down *= Mathf.Deg2Rad;
		Rotate ();
	}
		
	void Update () {

		//Scaling Code:
		float _size = (10 / ((CameraScroll.transform.position - transform.position).magnitude * .5f));
		// Scale shrinks with distance from Camera_Scroll: at distance 20, _size is 1 and the scale
		// is 10.
		this.transform.localScale = new Vector3 (_size * 10, _size * 10, transform.localScale.z);

		Rotate ();

		if (weaponUsedFlag [Index]) {
			gameObject.transform.GetChild (0).gameObject.SetActive (true);
		}
	}

	void Rotate(){
		Theta *= Mathf.Deg2Rad;
		if (Theta <= BoundTheta_Up && Theta >= BoundTheta_Down) {
			float x = radius * Mathf.Cos (Theta);
			float y = radius * Mathf.Sin (Theta);
			this.transform.position = new Vector3 (x, 0, y + 53.2f);
		} else if (Theta > BoundTheta_Up) {
			Theta = Mathf.Lerp (Theta, BoundTheta_Up, .1f);
			float x = radius * Mathf.Cos (Theta);
			float y = radius * Mathf.Sin (Theta);
			this.transform.position = new Vector3 (x, 0, y + 53.2f);
		} else {
			Theta = Mathf.Lerp (Theta, BoundTheta_Down, .1f);
			float x = radius * Mathf.Cos (Theta);
			float y = radius * Mathf.Sin (Theta);
			this.transform.position = new Vector3 (x, 0, y + 53.2f);
		}
		Theta *= Mathf.Rad2Deg;
		// delta_X is added after the clamp, so a drag takes effect on the next frame.
		Theta = Theta + WeaponCentre.delta_X * 100 * Time.fixedDeltaTime;
	}

	void OnMouseDown(){
		mouseDownTheta = Theta;
	}

	void OnMouseUp(){
		if ((Mathf.Abs (mouseDownTheta - Theta) < .5f) && !weaponUsedFlag [Index] && !SelectWeaponFlag) {
			HUDControl.disableScript = false;
			bulletIndex = Index;
			gameObject.transform.parent.gameObject.transform.parent.gameObject.SetActive (false);
			print (gameObject.name);
			SelectWeaponFlag = true;
			TutorialEnd.Fire = true;

			WeaponText.selectWeapon = true;
		}		
	}

}
