/*
 * Holds static tutorial flags. Start clears the four Slide flags and resets the player's
 * VolleyCount to zero whenever this object starts.
 */
using UnityEngine;

public class TutorialEnd : MonoBehaviour {

	public static bool SetPower;
	public static bool SetAngle;
	public static bool SetWeapon;
	public static bool Fire;

	public static bool SlidePower;
	public static bool SlideAngle;
	public static bool SlideWeapon;
	public static bool SlideFire;
	// Use this for initialization
	void Start () {
		SlidePower=false;
		SlideAngle=false;
		SlideWeapon=false;
		SlideFire=false;
		PlayerTankScript.VolleyCount=0;
	}
	
	void Update () {
	
	}
}
