/*
 * Closes the angle slider. It lowers the slider, shows the power and angle readouts again and
 * returns WeaponText to its selecting state. Half a second later, UnlockHUD turns off the needle
 * and unlocks the HUD buttons. The mouse-up path also sets TutorialEnd.SetWeapon, which opens the
 * Weapon button in the tutorial. MouseUp_Enemy does the same thing without touching the tutorial
 * flags.
 */
using UnityEngine;

public class RightClickAngle : MonoBehaviour {

    public GameObject slider;
    GameObject powerText;
    GameObject angleText;

    // Use this for initialization
    void Start () {
        powerText = GameObject.FindGameObjectWithTag("PowerText");
        angleText = GameObject.FindGameObjectWithTag("AngleText");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseUp()
    {
        slider.GetComponent<Animator>().SetBool("SliderUp", false);
        // The delay is by method name; until it runs, HUDControl.disableScript stays set and the
        // buttons remain locked.
        Invoke("UnlockHUD", 0.5f);
        TutorialEnd.SetWeapon = true;
        powerText.GetComponent<TextMesh>().renderer.enabled = true;
        angleText.GetComponent<TextMesh>().renderer.enabled = true;
        WeaponText.selectingWeapon = false;
        WeaponText.selectWeapon = true;
    }

    public void MouseUp_Enemy()
    {
        slider.GetComponent<Animator>().SetBool("SliderUp", false);
        Invoke("UnlockHUD", 0.5f);
        powerText.GetComponent<TextMesh>().renderer.enabled = true;
        angleText.GetComponent<TextMesh>().renderer.enabled = true;
        WeaponText.selectingWeapon = false;
        WeaponText.selectWeapon = true;
    }
    void UnlockHUD()
    {
        MeterNeddle.executeScript = false;
        HUDControl.disableScript = false;
    }
}
