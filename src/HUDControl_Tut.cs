/*
 * Handles the tutorial HUD buttons tagged Power, Angle, Fire and Weapon: a press shows the pressed
 * sprite, and a release restores it and then starts the matching slider animation or shows the
 * weapon panel. The static disableScript flag is shared by every instance, so once one button
 * acts, further mouse presses do nothing until other code clears it. MouseDown_Angle and
 * MouseDown_Power act as a press, run the release half a second later, and clear the enemy tank's
 * matching adjusted flag a second after that.
 */
using UnityEngine;

public class HUDControl_Tut : MonoBehaviour {

	public Sprite[] animSprite;
	private GameObject slider;
	public static bool Fire;
	public GameObject Weapon;
	GameObject Player;
	public static bool disableScript = false;

	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag ("Player");
		if (this.gameObject.tag == "Power") {
			// Power and Angle buttons hold their slider as their first child; other tags leave
			// slider null, so only those two branches below may use it.
			slider = this.gameObject.transform.GetChild(0).gameObject;
		}
		else if(this.gameObject.tag == "Angle"){
			slider = this.gameObject.transform.GetChild(0).gameObject;
		}
		Fire = false;
	}

	void OnMouseDown () {
		
		if(!disableScript)
		{
			// animSprite needs at least two entries: index 1 is the pressed look and index 0 the
			// released one.
			this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];
		}
	}

	void OnMouseUp () {
		if(!disableScript)
		{
			if (this.gameObject.tag == "Power") {
				this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
				slider.GetComponent<Animator>().SetBool("SliderUp" , true);
				PowerSlider.executeScript = true;
				disableScript = true;
			}
			else if(this.gameObject.tag == "Angle"){
				this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
				slider.GetComponent<Animator>().SetBool("SliderUp" , true);
				MeterNeddle.executeScript = true;
				disableScript = true;
			}
			else if(this.gameObject.tag == "Fire"){
				this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
				// Fire only arms once a weapon has been selected, and unlike the other branches it
				// leaves disableScript unset.
				if(WeaponArragment.SelectWeaponFlag)
				{
					Fire = true;
				}
			}
			else if(this.gameObject.tag == "Weapon"){
				this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
				Weapon.SetActive(true);
				disableScript = true;
				WeaponArragment.SelectWeaponFlag = false;
			}
		}
	}

	public void MouseDown_Angle(){
		slider = this.gameObject.transform.GetChild(0).gameObject;
		if(!disableScript)
		{
			this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];		
		}
		Invoke("MouseUp_Angle", 0.5f);
	}

	public void MouseUp_Angle () {
		this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
		slider.GetComponent<Animator>().SetBool("SliderUp" , true);
		MeterNeddle.executeScript = true;
		disableScript = true;
		Invoke ("AdjustAngle" , 1);
	}

	void AdjustAngle(){
		EnemyTankScript.AngleAdjusted = false;
	}

	public void MouseDown_Power(){
		slider = this.gameObject.transform.GetChild(0).gameObject;
		if(!disableScript)
		{
			this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[1];		
		}
		Invoke("MouseUp_Power", 0.5f);
	}

	public void MouseUp_Power () {
		this.gameObject.GetComponent<SpriteRenderer>().sprite = animSprite[0];
		slider.GetComponent<Animator>().SetBool("SliderUp" , true);
		PowerSlider.executeScript = true;
		disableScript = true;
		Invoke ("AdjustPower" , 1);
	}
	
	void AdjustPower(){
		print ("PowerAdjusted");
		EnemyTankScript.PowerAdjusted = false;
	}

}
