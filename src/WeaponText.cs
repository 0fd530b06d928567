/*
 * Sets a TextMesh each frame: blank while a weapon is being chosen, the name at
 * WeaponArragment.bulletIndex once chosen, or a prompt when the index is -1.
 */
using UnityEngine;

public class WeaponText : MonoBehaviour {

	public TextMesh weapontText;
	public static bool selectingWeapon;
	public static bool selectWeapon=false;
	private string[] weaponName = new string[]{"Single Shot","Splitter","Machine Gun","Chain Reaction","Crazy Shot","Digger","Hand Granade","Smoke Granade"};

	// Use this for initialization
	void Start () {
		selectWeapon=false;
		selectingWeapon=false;
	}

	// Update is called once per frame
	void Update () {
		if (selectingWeapon)
		{
			weapontText.text="";
		}
		// Runs after the blanking above, so a confirmed weapon's name wins.
		if (selectWeapon && WeaponArragment.bulletIndex>=0)
		{
			weapontText.text=weaponName[WeaponArragment.bulletIndex];
		}
		else if (!selectingWeapon && WeaponArragment.bulletIndex==-1)
		{
			weapontText.text="Select Weapon";
		}
	}
}
